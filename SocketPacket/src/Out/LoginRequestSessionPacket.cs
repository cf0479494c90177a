using SocketEntity;

namespace SocketPacket.Out
{
    //会话请求包
    public class LoginRequestSessionPacket : BasicOutPacket
    {
        public LoginRequestSessionPacket(UserEntity user) : base(Command.LoginRequestSessionKey, true, user)
        {
        }

        public LoginRequestSessionPacket(int seq, UserEntity user) : base(Command.LoginRequestSessionKey, seq, true, user)
        {
        }



        protected override byte[] PutBody()
        {
            var body = new ByteBuffer();
            body.Put((byte)PacketType);
            switch (PacketType)
            {
                case PacketType.Request:
                    GetRequestBody(body);
                    break;
                case PacketType.Response:
                    GetResponseBody(body);
                    break;
            }
            return body.ToByteArray();
        }



        /// <summary>
        /// LoginDate and LoginIp are raw with no length prefix, between length-prefixed tokens.
        /// </summary>
        private void GetRequestBody(ByteBuffer buf)
        {
            buf.PutInt(User.ServerVerifyUserToken3.Length);
            buf.Put(User.ServerVerifyUserToken3);

            buf.Put(User.LoginDate);
            buf.Put(User.LoginIp);

            buf.PutInt(User.ServerVerifyTokenToken.Length);
            buf.Put(User.ServerVerifyTokenToken);

            buf.Put((byte)User.UserStatus);

            buf.PutInt(User.ServerRequestToken.Length);
            buf.Put(User.ServerRequestToken);
        }

        /// <summary>
        /// The session key leads, raw with no length, so the reader must know its size.
        /// </summary>
        private void GetResponseBody(ByteBuffer buf)
        {
            buf.Put(User.ServerSessionKey);
            var userBytes = User.GetUserBytes();
            buf.PutInt(userBytes.Length);
            buf.Put(userBytes);
            // The IP is raw at the end, so nothing can follow it unless its size is fixed.
            buf.Put(User.LoginIp);
        }
    }
}
