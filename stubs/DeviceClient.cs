// Stand-in for the Azure IoT device SDK, which no registry here serves. The IoT hub is played on
// the console: a method name a line on standard input, its answer a line on standard output.
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;

namespace Microsoft.Azure.Devices.Client
{
    public delegate Task<MethodResponse> MethodCallback(MethodRequest methodRequest, object userContext);

    public class MethodRequest { }

    public record MethodResponse(byte[] Result, int Status);

    public class DeviceClient
    {
        readonly Dictionary<string, (MethodCallback Handler, object UserContext)> handlers = new();

        public static DeviceClient CreateFromConnectionString(string connectionString) => new DeviceClient();

        public Task SetMethodHandlerAsync(string methodName, MethodCallback methodHandler, object userContext)
        {
            handlers[methodName] = (methodHandler, userContext);
            return Task.CompletedTask;
        }

        public async Task OpenAsync()
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                var response = handlers.TryGetValue(line, out var handler)
                    ? await handler.Handler(new MethodRequest(), handler.UserContext)
                    : new MethodResponse(null, 501);
                Console.WriteLine($"{response.Status} {Encoding.UTF8.GetString(response.Result ?? [])}");
            }
        }
    }
}
