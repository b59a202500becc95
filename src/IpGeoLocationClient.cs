using System;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading;
using System.Threading.Tasks;

using VelraTro.IpGeoLocation.Response;

namespace VelraTro.IpGeoLocation
{
    /// <summary>
    /// Asks the geolocation service at the HttpClient's BaseAddress, which the caller sets: "{ip}/json/"
    /// for the full response and "{ip}/{field}/" for one field, without the address for the caller's own.
    /// A non-success answer throws HttpRequestException.
    /// </summary>
    public class IpGeoLocationClient : IIpGeoLocationClient
    {
        readonly HttpClient httpClient;

        public IpGeoLocationClient(HttpClient httpClient)
        {
            this.httpClient = httpClient;
        }

        public Task<IpGeoLocationResponse> GetAsync(String ip, CancellationToken cancellationToken = default)
            => httpClient.GetFromJsonAsync<IpGeoLocationResponse>($"{ip}/json/", cancellationToken);

        public Task<IpGeoLocationResponse> GetCurrentAsync(CancellationToken cancellationToken = default)
            => httpClient.GetFromJsonAsync<IpGeoLocationResponse>("json/", cancellationToken);

        public Task<String> GetAsync(String ip, String field, CancellationToken cancellationToken = default)
            => httpClient.GetStringAsync($"{ip}/{field}/", cancellationToken);

        public Task<String> GetCurrentAsync(String field, CancellationToken cancellationToken = default)
            => httpClient.GetStringAsync($"{field}/", cancellationToken);
    }
}
