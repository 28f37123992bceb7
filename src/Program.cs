/*
 * Starts the gateway. It sets up console logging, logs the VISA library's manufacturer and
 * version, and builds a device client from the IOTHUB_DEVICE_CONNECTION_STRING environment
 * variable. It hands that client to GatewayController.Initialize, then opens the connection and
 * keeps the process alive.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

using Microsoft.Azure.Devices.Client;
using Microsoft.Extensions.Logging;

namespace VelreFen.Iot.Middleware.Gateway
{
    static class Program
    {
        static async Task Main()
        {
            using var loggerFactory = LoggerFactory.Create(builder => builder.AddConsole());
            var log = loggerFactory.CreateLogger("Gateway");
            GatewayController.SetLogger(log);

            var visa = Utility.GetVisaManufacturerAndVersion();
            log.LogInformation($"VISA library: {visa.Manufacturer}, version {visa.Version}");

            var deviceClient = DeviceClient.CreateFromConnectionString(
                Environment.GetEnvironmentVariable("IOTHUB_DEVICE_CONNECTION_STRING"));
            // Initialize runs before OpenAsync so that the method handlers are registered before
            // any call can arrive.
            await GatewayController.Initialize(deviceClient);
            await deviceClient.OpenAsync();
            // The infinite delay keeps Main from returning once OpenAsync completes, so the device
            // stays reachable.
            await Task.Delay(Timeout.Infinite);
        }
    }
}
