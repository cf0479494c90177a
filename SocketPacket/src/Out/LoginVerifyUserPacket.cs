using SocketEntity;
using SocketUtils;

namespace SocketPacket.Out
{
    //登陆验证包
    public class LoginVerifyUserPacket : BasicOutPacket
    {

        public LoginVerifyUserPacket(UserEntity user) : base(Command.LoginVerifyUser, true, user)
        {
        }

        public LoginVerifyUserPacket(int seq, UserEntity user) : base(Command.LoginVerifyUser, seq, true, user)
        {
        }

        /// <summary>
        /// The outer body is encrypted with PwdKey by the base class; the password block inside is
        /// encrypted again with a separate key.
        /// </summary>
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
        /// PwdKey, LoginDate and LoginIp are written with no length prefix, so the reader must know
        /// their sizes.
        /// </summary>
        private byte[] GetPasswordBody()
        {

            var buf = new ByteBuffer();

            var nameArray = User.GetUserBytes();
            buf.PutInt(nameArray.Length);

            buf.Put(nameArray);
            buf.Put(User.PwdKey);
            buf.Put((byte)User.UserType);
            buf.Put(User.LoginDate);
            buf.Put(User.LoginIp);

            buf.PutInt(User.ClientRequestReserveKey.Length);
            buf.Put(User.ClientRequestReserveKey);

            buf.PutInt(User.ClientRequestKey.Length);
            buf.Put(User.ClientRequestKey);

            return buf.ToByteArray();
        }

        /// <summary>
        /// Tokens stay outside the inner encryption, with the encrypted block between them.
        /// </summary>
        private void GetRequestBody(ByteBuffer buf)
        {
            buf.PutInt(User.ServerRequestToken.Length);
            buf.Put(User.ServerRequestToken);

            var data = GetPasswordBody();
            // The inner key comes from GetPwdDecryptKey, not from PwdKey.
            var key = User.GetPwdDecryptKey();
            var encrypt = new Crypter().Encrypt(data, key);
            buf.PutInt(encrypt.Length);
            buf.Put(encrypt);


            buf.PutInt(User.ClientRequestToken.Length);
            buf.Put(User.ClientRequestToken);
        }

        /// <summary>
        /// Only a Normal result carries the tokens and keys; otherwise the body is the type byte and
        /// the result byte.
        /// </summary>
        private void GetResponseBody(ByteBuffer buf)
        {
            buf.Put((byte)User.VerifyUser);
            if (User.VerifyUser != VerifyUser.Normal) return;

            buf.PutInt(User.ServerVerifyUserToken.Length);
            buf.Put(User.ServerVerifyUserToken);
            buf.Put(User.LoginDate);

            buf.PutInt(User.ServerVerifyUserToken2.Length);
            buf.Put(User.ServerVerifyUserToken2);

            buf.PutInt(User.ServerVerifyUserToken3.Length);
            buf.Put(User.ServerVerifyUserToken3);

            // The two keys are written raw, with no length prefix.
            buf.Put(User.ServerVerifyUserKey);
            buf.Put(User.ServerVerifyUserKey2);
        }
    }
}
