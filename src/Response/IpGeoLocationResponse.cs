/*
 * Holds one IP location lookup result as a flat object whose properties are filled from snake_case
 * JSON keys. Each property has both a Newtonsoft and a System.Text.Json attribute with the same
 * name, so either serializer reads and writes the same key names. The computed IsChinese property
 * uses the static CHINESE_CODES list and the deserialized CountryCode.
 */
using System;
using System.Linq;
using System.Text.Json.Serialization;
using Newtonsoft.Json;

using VelraTro.Model;

namespace VelraTro.IpGeoLocation.Response
{
    public class IpGeoLocationResponse : IResponse
    {
        /// <summary>
        /// Both attribute sets must stay in step: renaming only one key makes the two serializers
        /// map different JSON.
        /// </summary>
        [JsonProperty("ip")]
        [JsonPropertyName("ip")]
        public virtual String Ip { get; set; }

        [JsonProperty("city")]
        [JsonPropertyName("city")]
        public virtual String City { get; set; }

        [JsonProperty("region")]
        [JsonPropertyName("region")]
        public virtual String Region { get; set; }

        [JsonProperty("region_code")]
        [JsonPropertyName("region_code")]
        public virtual String RegionCode { get; set; }

        [JsonProperty("country")]
        [JsonPropertyName("country")]
        public virtual String Country { get; set; }

        [JsonProperty("country_code")]
        [JsonPropertyName("country_code")]
        public virtual String CountryCode { get; set; }

        [JsonProperty("country_code_iso3")]
        [JsonPropertyName("country_code_iso3")]
        public String CountryCodeIso3 { get; set; }

        [JsonProperty("country_name")]
        [JsonPropertyName("country_name")]
        public virtual String CountryName { get; set; }

        [JsonProperty("country_capital")]
        [JsonPropertyName("country_capital")]
        public virtual String CountryCapital { get; set; }

        [JsonProperty("country_tld")]
        [JsonPropertyName("country_tld")]
        public virtual String CountryTld { get; set; }

        /// <summary>
        /// Numeric properties are nullable, so a missing or null JSON value stays null rather than
        /// becoming zero.
        /// </summary>
        [JsonProperty("country_area")]
        [JsonPropertyName("country_area")]
        public virtual Double? CountryArea { get; set; }

        [JsonProperty("country_population")]
        [JsonPropertyName("country_population")]
        public virtual Int64? CountryPopulation { get; set; }

        [JsonProperty("continent_code")]
        [JsonPropertyName("continent_code")]
        public virtual String ContinentCode { get; set; }
        
        /// <summary>
        /// InEu is not nullable, so when the key is absent it stays false, the same as an explicit
        /// false.
        /// </summary>
        [JsonProperty("in_eu")]
        [JsonPropertyName("in_eu")]
        public virtual Boolean InEu { get; set; }

        [JsonProperty("postal")]
        [JsonPropertyName("postal")]
        public virtual String Postal { get; set; }

        [JsonProperty("latitude")]
        [JsonPropertyName("latitude")]
        public virtual Double? Latitude { get; set; }

        [JsonProperty("longitude")]
        [JsonPropertyName("longitude")]
        public virtual Double? Longitude { get; set; }

        [JsonProperty("latlong")]
        [JsonPropertyName("latlong")]
        public virtual String LatLong { get; set; }

        [JsonProperty("timezone")]
        [JsonPropertyName("timezone")]
        public virtual String Timezone { get; set; }

        [JsonProperty("utc_offset")]
        [JsonPropertyName("utc_offset")]
        public virtual String UtcOffset { get; set; }

        [JsonProperty("country_calling_code")]
        [JsonPropertyName("country_calling_code")]
        public virtual String CountryCallingCode { get; set; }

        [JsonProperty("currency")]
        [JsonPropertyName("currency")]
        public virtual String Currency { get; set; }

        [JsonProperty("currency_name")]
        [JsonPropertyName("currency_name")]
        public virtual String CurrencyName { get; set; }

        [JsonProperty("languages")]
        [JsonPropertyName("languages")]
        public virtual String Languages { get; set; }

        [JsonProperty("asn")]
        [JsonPropertyName("asn")]
        public virtual String Asn { get; set; }

        /// <summary>
        /// The JSON key is "org" while the property is named ISP, so code and payload use different
        /// names for this value.
        /// </summary>
        [JsonProperty("org")]
        [JsonPropertyName("org")]
        public virtual String ISP { get; set; }

        [JsonProperty("hostname")]
        [JsonPropertyName("hostname")]
        public virtual String Hostname { get; set; }

        /// <summary>
        /// Compares CountryCode against each list entry ignoring case, so "hk" matches "HK" and
        /// gives true. A null or unlisted CountryCode gives false. The value is computed on each
        /// read and is not serialized by any attribute here.
        /// </summary>
        public virtual Boolean IsChinese => CHINESE_CODES.Contains(CountryCode, StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Static and read-only, so all instances share this one array.
        /// </summary>
        static readonly String[] CHINESE_CODES = new[] { "CN", "HK", "MO", "TW" };
    }
}
