/*
 * Answers the GetSupportedCommands direct method with the names from Utility.GetSupportedCommands,
 * serialized as a JSON array and returned with status 200.
 */
using System.Text.Json;
using System.Threading.Tasks;

using Microsoft.Azure.Devices.Client;

using VelreFen.Iot.Middleware.Model.Reflection.Attributes;

namespace VelreFen.Iot.Middleware.Gateway.Commands
{
    [Command("GetSupportedCommands")]
    public class GetSupportedCommandsCommand : IGatewayCommand
    {
        /// <summary>Answers with the JSON array of the supported command names.</summary>
        public Task<MethodResponse> Invoke(MethodRequest methodRequest)
        {
            // SerializeToUtf8Bytes yields the byte payload that MethodResponse takes directly, so
            // no intermediate string is needed.
            var result = JsonSerializer.SerializeToUtf8Bytes(Utility.GetSupportedCommands());
            // The work is synchronous, so Task.FromResult wraps the response in an
            // already-completed task.
            return Task.FromResult(new MethodResponse(result, 200));
        }
    }
}
