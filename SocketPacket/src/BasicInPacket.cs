using System;
using SocketEntity;
using SocketUtils;

namespace SocketPacket
{
    /// <summary>
    /// Incoming packet: decrypts the body by command, then lets the subclass parse it; failures are
    /// recorded in PacketState instead of thrown.
    /// </summary>
    public abstract class BasicInPacket : Packet
    {

        public BasicInPacket(Command cmd,int seq, byte[] body, UserEntity user) : base(cmd, seq, user)
        {
            // The constructor never throws for bad input, so callers must check PacketState after
            // constructing.
            try
            {
                //如果用户数据为空则代表未解密
                byte[] bodyBytes = Decrypt(body);
                if (bodyBytes == null)
                {
                    // A null decrypt result counts as a decoding failure and skips parsing.
                    this.PacketState = PacketState.DecryptError;
                    return;
                }
                ParseBody(new ByteBuffer(bodyBytes));
            }
            catch (PacketException)
            {
                // Decryption errors arrive as PacketException and become DecryptError; any other
                // error comes from parsing and becomes ParseError.
                this.PacketState = PacketState.DecryptError;
            }
            catch (Exception)
            {
                this.PacketState = PacketState.ParseError;
            }
        }



        protected abstract void ParseBody(ByteBuffer buf);



        private byte[] Decrypt(byte[] body)
        {
            var crypter = new Crypter();
            byte[] dataBytes = null;
            try
            {
                // Key choice must mirror BasicOutPacket.PutBody, or the two sides will not agree
                // on the body.
                switch (Command)
                {
                    case Command.LoginTouch:
                    case Command.LoginRequestToken:
                        dataBytes = body;
                        break;
                    case Command.LoginVerifyUser:
                        dataBytes = crypter.Decrypt(body, User.PwdKey);
                        break;
                    case Command.LoginVerifyToken:
                        dataBytes = crypter.Decrypt(body, User.ServerVerifyUserKey);
                        break;
                    case Command.LoginRequestPersonal:
                        dataBytes = crypter.Decrypt(body, User.ServerVerifyUserKey2);
                        break;
                    case Command.LoginRequestSessionKey:
                        dataBytes = crypter.Decrypt(body, User.ServerVerifyTokenKey);
                        break;
                    default:
                        dataBytes = crypter.Decrypt(body, User.ServerSessionKey);
                        break;
                }
            }
            catch
            {
                throw new PacketException(PacketExceptionType.Decrypt);
            }
            return dataBytes;
        }



        /// <summary>
        /// Reads a 4-byte length then that many bytes; zero or negative yields an empty string and
        /// reads nothing more.
        /// </summary>
        protected string ParseString(ByteBuffer buf)
        {
            string str = string.Empty;
            int len = buf.GetInt();
            if (len > 0)
            {
                str = SocketUtil.GetString(buf.GetByteArray(len));
            }
            return str;
        }

    }
}
