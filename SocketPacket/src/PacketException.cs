/*
 * An exception that carries a PacketExceptionType; the only constructor stores that type, and
 * callers read it back through a property with a private setter.
 */
using System;

namespace SocketPacket
{
    /// <summary>
    /// 包异常
    /// </summary>
    public class PacketException:Exception
    {

        /// <summary>
        /// The base Exception is built with no message, so the type is the only detail this
        /// exception carries.
        /// </summary>
        public PacketException(PacketExceptionType packetExceptionType)
        {
            this.PacketExceptionType = packetExceptionType;
        }

        #region Filed and Parament

        /// <summary>
        /// 包异常类型
        /// </summary>
        private PacketExceptionType packetExceptionType;
        /// <summary>
        /// 包异常类型
        /// </summary>
        public PacketExceptionType PacketExceptionType
        {
            get { return this.packetExceptionType; }
            private set { this.packetExceptionType = value; }
        }
        
        #endregion

    }
}
