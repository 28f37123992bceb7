/*
 * Exercises the gateway from outside. One test drives a GetSupportedCommands call through the
 * device client and checks the status and JSON reply. The other checks the manufacturer and
 * version pair that Utility returns.
 */
using System;
using System.IO;
using System.Threading.Tasks;

using Microsoft.Azure.Devices.Client;

using Xunit;

namespace VelreFen.Iot.Middleware.Gateway.Tests
{
    public class GatewayTests
    {
        [Fact]
        public async Task GetSupportedCommandsAnswersThroughTheHub()
        {
            var deviceClient = DeviceClient.CreateFromConnectionString("HostName=localhost;DeviceId=test");
            await GatewayController.Initialize(deviceClient);
            var output = new StringWriter();
            // Standard input and output are redirected before OpenAsync, which reads method names
            // line by line until the input ends.
            Console.SetIn(new StringReader("GetSupportedCommands\n"));
            Console.SetOut(output);

            await deviceClient.OpenAsync();

            // The expected text is the status, a space, and a JSON array holding the one supported
            // name; Trim removes the newline from WriteLine.
            Assert.Equal("200 [\"GetSupportedCommands\"]", output.ToString().Trim());
        }

        [Fact]
        public void GetVisaManufacturerAndVersionUnpacksTheVersion()
        {
            Assert.Equal(("VISA stand-in: the device library that answers the calls the gateway makes on start", "7.298.5"),
                Utility.GetVisaManufacturerAndVersion());
        }
    }
}
