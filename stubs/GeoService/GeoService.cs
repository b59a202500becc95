// Stand-in for the IP geolocation web service, which these machines can't reach. It listens on the
// URL given as its argument and answers GET json/, {ip}/json/, {field}/ and {ip}/{field}/ from a
// small table of made-up address ranges; without an address in the path it looks up the caller's.
using System;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;

namespace VelraTro.IpGeoLocation.Stub
{
    public static class GeoService
    {
        static readonly (String Range, String Record)[] RANGES = new[]
        {
            ("203.0.113.0/24", """{"city":"Lyon","region":"Auvergne-Rhone-Alpes","country_code":"FR","country_code_iso3":"FRA","country_name":"France","in_eu":true,"latitude":45.75,"longitude":4.85,"org":"Example Telecom"}"""),
            ("198.51.100.0/24", """{"city":"Hong Kong","country_code":"HK","country_name":"Hong Kong","in_eu":false,"latitude":22.28,"longitude":114.16,"org":"Example Net HK"}"""),
            ("127.0.0.0/8", """{"city":"Loopback","country_code":"ZZ","country_name":"This machine","postal":"","org":"Local host"}"""),
        };

        public static void Main(String[] args)
        {
            Start(args[0]);
            Console.WriteLine($"Listening on {args[0]}");
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Starts listening on the URL and answers on a background thread.
        /// </summary>
        public static void Start(String url)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            new Thread(() => { while (true) Answer(listener.GetContext()); }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// An address in no range, or a field the record lacks or leaves empty, gets 404.
        /// </summary>
        static void Answer(HttpListenerContext context)
        {
            var parts = context.Request.Url.AbsolutePath.Trim('/').Split('/');
            var json = parts[^1] == "json";
            var ip = parts.Length == 2 ? parts[0] : context.Request.RemoteEndPoint.Address.ToString();
            var record = IPAddress.TryParse(ip, out var address)
                ? RANGES.Where(r => IPNetwork.Parse(r.Range).Contains(address)).Select(r => JsonNode.Parse(r.Record)).FirstOrDefault()
                : null;
            String text = null;
            if (record != null)
            {
                record["ip"] = ip;
                text = json ? record.ToJsonString() : record[parts[^1]]?.ToString();
            }
            var body = Encoding.UTF8.GetBytes(text ?? "");
            context.Response.StatusCode = String.IsNullOrEmpty(text) ? 404 : 200;
            context.Response.ContentType = json ? "application/json" : "text/plain";
            context.Response.OutputStream.Write(body);
            context.Response.Close();
        }
    }
}
