/*
 * Builds a client from the base URL in the first argument and looks up the address in the second,
 * where "-" means the caller's own address. With a third argument it prints that one field's raw
 * text, and otherwise a one-line summary of the full response.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace VelraTro.IpGeoLocation.Example
{
    /// <summary>
    /// Usage: URL ADDRESS [FIELD], where ADDRESS "-" looks up the caller's own address.
    /// </summary>
    public static class Program
    {
        public static async Task Main(String[] args)
        {
            var client = new IpGeoLocationClient(new HttpClient { BaseAddress = new Uri(args[0]) });
            var current = args[1] == "-";
            // Only a third argument switches to the raw single-field call.
            if (args.Length > 2)
            {
                Console.WriteLine(current ? await client.GetCurrentAsync(args[2]) : await client.GetAsync(args[1], args[2]));
                return;
            }
            var r = current ? await client.GetCurrentAsync() : await client.GetAsync(args[1]);
            Console.WriteLine($"{r.Ip}: {r.City}, {r.Region}, {r.CountryName} ({r.CountryCode}), {r.Latitude},{r.Longitude}, ISP {r.ISP}, InEu {r.InEu}, IsChinese {r.IsChinese}");
        }
    }
}
