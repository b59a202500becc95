/*
 * Declares an asynchronous lookup contract that returns location data either as a whole
 * IpGeoLocationResponse or as a single named field in string form.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

using VelraTro.Http.Client;
using VelraTro.IpGeoLocation.Response;
using VelraTro.Model;

namespace VelraTro.IpGeoLocation
{
    public interface IIpGeoLocationClient : IClient, IScoped, IDependency
    {
        Task<IpGeoLocationResponse> GetAsync(String ip, CancellationToken cancellationToken = default);
        Task<IpGeoLocationResponse> GetCurrentAsync(CancellationToken cancellationToken = default);
        /// <summary>
        /// The field overloads return a plain String instead of the typed response, and every
        /// method's cancellation token is optional.
        /// </summary>
        Task<String> GetAsync(String ip, String field, CancellationToken cancellationToken = default);
        Task<String> GetCurrentAsync(String field, CancellationToken cancellationToken = default);
    }
}
