/*
 * Reports what this gateway supports: the command names found through Command attributes in this
 * assembly, and the manufacturer and version of the native VISA library, read through
 * NativeMethods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using VelreFen.Iot.Middleware.Model.Reflection.Attributes;
using VelreFen.Iot.Middleware.Gateway.Internal;

namespace VelreFen.Iot.Middleware.Gateway
{
    public static class Utility
    {
        /// <summary>Returns all named commands in this assembly.</summary>
        public static IEnumerable<string> GetSupportedCommands()
        {
            // A type with several Command attributes yields one name per attribute, so one
            // implementation can appear under several names.
            return Command.GetTypesWithCommandAttribute(typeof(GatewayController).Assembly).SelectMany(command => 
                command
                    .GetCustomAttributes()
                    .Where(attr => attr is Command)
                    .Select(attr => attr as Command)
                    .Select(attr => attr.Name));
        }

        /// <summary>Returns the manufacturer and version of the installed visa library.</summary>
        public static (string Manufacturer, string Version) GetVisaManufacturerAndVersion()
        {
            try
            {
                NativeMethods.viOpenDefaultRM(out int rm);

                var manufacturer = new System.Text.StringBuilder(256);
                NativeMethods.viGetAttribute(rm, -1073806988, manufacturer);

                NativeMethods.viGetAttribute (rm, 1073676291, out int versionInt);
                NativeMethods.viClose(rm);

                // Bits from 20 upward give the major part, the masked middle bits shifted right by
                // 8 give the minor part, and the low byte gives the build; for example, 0x00500800
                // becomes 5.8.0.
                var version = new Version(versionInt >> 20, (versionInt & 0x000FFF00) >> 8, versionInt & 0xFF);
                return (Manufacturer: manufacturer.ToString(), Version: version.ToString());
            }
            catch (DllNotFoundException)
            {
                // Only a missing native library becomes this placeholder; any other exception
                // still reaches the caller.
                return (Manufacturer: "not installed", Version: "not installed");
            }            
        }
    }
}
