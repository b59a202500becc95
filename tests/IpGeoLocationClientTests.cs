using System;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading.Tasks;
using Xunit;

using VelraTro.IpGeoLocation.Stub;

namespace VelraTro.IpGeoLocation.Tests
{
    /// <summary>
    /// Runs the real client against the stand-in service, started in-process on a free loopback port.
    /// </summary>
    public class IpGeoLocationClientTests
    {
        static readonly IpGeoLocationClient Client = StartClient();

        static IpGeoLocationClient StartClient()
        {
            // Binding to port 0 lets the OS pick a free port. The probe then stops so that
            // GeoService can listen on that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var url = $"http://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}/";
            probe.Stop();
            GeoService.Start(url);
            return new IpGeoLocationClient(new HttpClient { BaseAddress = new Uri(url) });
        }

        [Fact]
        public async Task GetAsyncReadsTheFullResponseOfAnAddress()
        {
            var response = await Client.GetAsync("203.0.113.7");
            Assert.Equal("203.0.113.7", response.Ip);
            Assert.Equal("Lyon", response.City);
            Assert.Equal("FRA", response.CountryCodeIso3);
            Assert.Equal("Example Telecom", response.ISP);
            Assert.Equal(45.75, response.Latitude);
            Assert.True(response.InEu);
        }

        [Fact]
        public async Task GetCurrentAsyncReadsTheCallersOwnAddress()
        {
            Assert.Equal("127.0.0.1", (await Client.GetCurrentAsync()).Ip);
        }

        [Fact]
        public async Task GetAsyncWithAFieldReturnsItsRawText()
        {
            Assert.Equal("Hong Kong", await Client.GetAsync("198.51.100.9", "city"));
        }

        [Fact]
        public async Task GetCurrentAsyncWithAFieldReturnsItsRawText()
        {
            Assert.Equal("Loopback", await Client.GetCurrentAsync("city"));
        }

        [Fact]
        public async Task AnAddressInNoRangeThrows()
        {
            await Assert.ThrowsAsync<HttpRequestException>(() => Client.GetAsync("192.0.2.1"));
        }
    }
}
