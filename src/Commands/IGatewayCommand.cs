/*
 * Contract for gateway commands: each takes one direct-method request and produces its response
 * asynchronously.
 */
using System.Threading.Tasks;

using Microsoft.Azure.Devices.Client;

namespace VelreFen.Iot.Middleware.Gateway.Commands
{
    public interface IGatewayCommand
    {
        /// <summary>Answers one direct-method call.</summary>
        Task<MethodResponse> Invoke(MethodRequest methodRequest);
    }
}
