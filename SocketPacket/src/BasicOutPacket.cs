using System;
using SocketEntity;
using SocketUtils;

namespace SocketPacket
{
    /// <summary>
    /// Outgoing packet: writes header, sequence, command, an encrypted length-prefixed body, then
    /// the tail, and tracks resend state.
    /// </summary>
    public abstract class BasicOutPacket : Packet 
    {
        #region 属性
        protected bool Ack { get; private set; }

        public long ResendTime { get; private set; }


        protected int ResendCountDown;


        public BasicOutPacket(Command command, bool ack, UserEntity user) : base(command, user)
        {
            Ack = ack;
            // Six tries before NeedResend reports false.
            ResendCountDown = 6;
        }

        public BasicOutPacket(Command command, int seq, bool ack, UserEntity user) : base(command, seq, user)
        {
            Ack = ack;
            ResendCountDown = 6;
        }
        #endregion


        /// <summary>
        /// Order matters: the header step resets the buffer, so it must run first or earlier bytes
        /// stay in front of the packet.
        /// </summary>
        public void PutFill(ByteBuffer buf)
        {
            PutPacketHeader(buf);
            PutBody(buf, PutBody());
            PutTail(buf);
        }


        protected void PutPacketHeader(ByteBuffer buf)
        {
            if (buf != null)
            {
                // Empties a reused buffer so each packet starts at offset zero.
                buf.Close();
                buf.Initialize();
            }
            // Header byte, 4-byte sequence, then the command as 2 bytes; the reader must expect
            // this layout.
            buf.Put(Header);
            buf.PutInt(Sequence);
            buf.PutUShort((ushort)Command);
        }


        protected void PutTail(ByteBuffer buf)
        {
            buf.Put(Tail);
        }


        protected abstract byte[] PutBody();


        /// <summary>
        /// An empty or null body writes nothing, not even a length, so the packet is header and
        /// tail only.
        /// </summary>
        protected virtual void PutBody(ByteBuffer buf, byte[] bodyData)
        {
            if(bodyData == null || bodyData.Length == 0) return;
            var crypter = new Crypter();
            byte[] encryptedBody = null;
            try
            {
                // Each login stage uses its own key; the date exchange is sent unencrypted. This
                // switch must match the one in BasicInPacket.Decrypt.
                switch (Command)
                {
                    case Command.LoginTouch:
                    case Command.LoginRequestToken:
                        encryptedBody = bodyData;
                        break;
                    case Command.LoginVerifyUser:
                        encryptedBody = crypter.Encrypt(bodyData, User.PwdKey);
                        break;
                    case Command.LoginVerifyToken:
                        encryptedBody = crypter.Encrypt(bodyData, User.ServerVerifyUserKey);
                        break;
                    case Command.LoginRequestPersonal:
                        encryptedBody = crypter.Encrypt(bodyData, User.ServerVerifyUserKey2);
                        break;
                    case Command.LoginRequestSessionKey:
                        encryptedBody = crypter.Encrypt(bodyData, User.ServerVerifyTokenKey);
                        break;
                    default:
                        encryptedBody = crypter.Encrypt(bodyData, User.ServerSessionKey);
                        break;
                }
            }
            catch 
            {
                // Any encryption failure, such as a missing key, surfaces as one Encrypt exception.
                throw new PacketException(PacketExceptionType.Encrypt);
            }
            buf.PutInt(encryptedBody.Length);
            buf.Put(encryptedBody);
        }


        /// <summary>
        /// Null and empty strings both go out as length 0, so the reader gets an empty string
        /// either way.
        /// </summary>
        protected void PutString(String s, ByteBuffer buf)
        {
            if (string.IsNullOrEmpty(s))
            {
                buf.PutInt(0);
                return;
            }
            byte[] bytes = SocketUtil.GetByteArray(s);
            buf.PutInt(bytes.Length);
            buf.Put(bytes);
        }

        public bool NeedAck()
        {
            return Ack;
        }


        /// <summary>
        /// Post-decrement: true for the first six calls, false from then on.
        /// </summary>
        public bool NeedResend()
        {
            return ResendCountDown-- > 0;
        }

        public void SetResendTime(long resendTime)
        {
            ResendTime = resendTime;
        }

        /// <summary>
        /// Negative once the resend time has passed.
        /// </summary>
        public long GetTimeoutLeft()
        {
            return ResendTime - SocketUtil.GetTimeMillis(DateTime.Now);
        }
    }
}
