/*
 * Unit tests for IpGeoLocationResponse. They check that IsChinese matches country codes regardless
 * of case, and that Newtonsoft.Json and System.Text.Json map the same snake_case keys, such as
 * "org" to ISP, onto the same properties.
 */
using System;
using Newtonsoft.Json;
using Xunit;

using VelraTro.IpGeoLocation.Response;

namespace VelraTro.IpGeoLocation.Tests
{
    public class IpGeoLocationResponseTests
    {
        [Fact]
        public void IsChineseMatchesTheFourCodesInAnyCase()
        {
            foreach (var code in new[] { "CN", "HK", "MO", "TW", "hk" })
                Assert.True(new IpGeoLocationResponse { CountryCode = code }.IsChinese, code);
            // An unlisted code and a null code must both give false.
            foreach (var code in new[] { "US", null })
                Assert.False(new IpGeoLocationResponse { CountryCode = code }.IsChinese, code);
        }

        [Fact]
        public void BothSerializersMapTheSameSnakeCaseKeys()
        {
            const String json = """{"country_code_iso3":"CHN","org":"Example Net","latitude":31.23,"country_population":1400000000,"in_eu":true}""";
            foreach (var response in new[] { JsonConvert.DeserializeObject<IpGeoLocationResponse>(json), System.Text.Json.JsonSerializer.Deserialize<IpGeoLocationResponse>(json) })
            {
                Assert.Equal("CHN", response.CountryCodeIso3);
                Assert.Equal("Example Net", response.ISP);
                Assert.Equal(31.23, response.Latitude);
                Assert.Equal(1400000000L, response.CountryPopulation);
                Assert.True(response.InEu);
                // The JSON has no longitude key, so both serializers must leave it null.
                Assert.Null(response.Longitude);
            }
        }
    }
}
