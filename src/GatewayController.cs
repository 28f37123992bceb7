/*
 * Exposes each type in this assembly that carries a Command attribute as a direct method on an IoT
 * Hub device client, keyed by the attribute's Name. Initialize registers one handler per attribute
 * and awaits all registrations together. Handlers read the static logger only when called, so
 * SetLogger may come before or after Initialize, and logging is skipped while no logger is set.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;

using Microsoft.Azure.Devices.Client;
using Microsoft.Extensions.Logging;

using VelreFen.Iot.Middleware.Gateway.Commands;
using VelreFen.Iot.Middleware.Model.Reflection.Attributes;

namespace VelreFen.Iot.Middleware.Gateway
{
    public static class GatewayController
    {
        static ILogger log;

        public static void SetLogger(ILogger logger) { log = logger; }
        
        public static async Task Initialize(DeviceClient deviceClient)
        {
            var tasks = new List<Task>();

            foreach (var command in Command.GetTypesWithCommandAttribute(typeof(GatewayController).Assembly))
            {
                foreach (var attribute in command.GetCustomAttributes())
                {
                    if (attribute is Command commandAttribute)
                    {
                        tasks.Add(deviceClient.SetMethodHandlerAsync(
                            commandAttribute.Name, 
                            (methodRequest, userContext) => 
                            {
                                log?.LogInformation($"Command {commandAttribute.Name} called.");

                                // A new command object is made on every call, so commands keep no
                                // state between calls and need a public parameterless constructor.
                                var commandImplementation = System.Activator.CreateInstance(command) as IGatewayCommand;
                                return commandImplementation.Invoke(methodRequest);
                            }, 
                            null));
                    }
                }
            }

            await Task.WhenAll(tasks);
        }
    }
}
