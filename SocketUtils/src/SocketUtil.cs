using System;
using System.Text;

namespace SocketUtils
{
    /// <summary>
    /// Shared helpers of the socket parts: random numbers, text bytes and time.
    /// </summary>
    public static class SocketUtil
    {
        /// <summary>
        /// One generator for the whole process.
        /// </summary>
        public static readonly Random Random = new Random();

        /// <summary>
        /// UTF-8 bytes of the text; GetString turns them back.
        /// </summary>
        public static byte[] GetByteArray(string s)
        {
            return Encoding.UTF8.GetBytes(s);
        }

        public static string GetString(byte[] bytes)
        {
            return Encoding.UTF8.GetString(bytes);
        }

        /// <summary>
        /// Milliseconds since 0001-01-01 of the given time.
        /// </summary>
        public static long GetTimeMillis(DateTime time)
        {
            return time.Ticks / TimeSpan.TicksPerMillisecond;
        }
    }
}
