/*
 * P/Invoke declarations into the native visa32 library for opening the default resource manager,
 * reading a string or integer attribute, and closing a session.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace VelreFen.Iot.Middleware.Gateway.Internal
{
    internal static class NativeMethods
    {
        [DllImport("visa32")]
        internal static extern int viOpenDefaultRM(out int session);

        /// <summary>
        /// The StringBuilder needs enough capacity for the attribute text.
        /// </summary>
        [DllImport("visa32")]
        internal static extern int viGetAttribute(int session, int attribute, StringBuilder value);

        [DllImport("visa32")]
        internal static extern int viGetAttribute(int session, int attribute, out int value);

        [DllImport("visa32")]
        internal static extern int viClose(int session);
    }
}
