/*
 * Decodes the body of an incoming login-verification packet (command LoginVerifyUser). ParseBody
 * reads a packet-type byte and then branches. A request carries a server token, an encrypted
 * password block and a client token, each with an int length prefix. A response carries a
 * VerifyUser status byte and, only when that status is Normal, three tokens and two 16-byte keys.
 * ParsePasswordBody decrypts the password block with a key from the packet's User, reads it
 * through its own ByteBuffer, and fills the username, password key, user type, date, IP and the
 * two client request keys.
 */
using System.Text;
using SocketEntity;
namespace SocketPacket.In
{
    /// <summary>
    /// 用户登录登录客户端回复包 命令码#(18)#
    /// </summary>
    public class LoginVerifyUserReplyPacket : BasicInPacket
    {

        /// <summary>
        /// 初始化数据包
        /// </summary>
        /// <param name="seq">包序列</param>
        /// <param name="body">body字节数组</param>
        /// <param name="user">包对应的用户</param>
        public LoginVerifyUserReplyPacket(int seq, byte[] body, UserEntity user)
            : base(Command.LoginVerifyUser, seq, body, user)
        {
        }

        #region Field And Parament

        /// <summary>
        /// 用户匹配密钥
        /// </summary>
        private byte[] verifyUserKey;
        /// <summary>
        /// 用户匹配密钥
        /// </summary>
        public byte[] VerifyUserKey
        {
            get { return this.verifyUserKey; }
            private set { this.verifyUserKey = value; }
        }

        /// <summary>
        /// 用户认证密钥
        /// </summary>
        private byte[] verifyUserKey2;
        /// <summary>
        /// 用户认证密钥
        /// </summary>
        public byte[] VerifyUserKey2
        {
            get { return this.verifyUserKey2; }
            private set { this.verifyUserKey2 = value; }
        }


        /// <summary>
        /// 用户匹配令牌
        /// </summary>
        private byte[] verifyUserToken;
        /// <summary>
        /// 用户匹配令牌
        /// </summary>
        public byte[] VerifyUserToken
        {
            get { return this.verifyUserToken; }
            private set { this.verifyUserToken = value; }
        }


        /// <summary>
        /// 用户认证匹配令牌
        /// </summary>
        private byte[] verifyUserToken2;
        /// <summary>
        /// 用户认证匹配令牌
        /// </summary>
        public byte[] VerifyUserToken2
        {
            get { return this.verifyUserToken2; }
            private set { this.verifyUserToken2 = value; }
        }

        /// <summary>
        /// 用户确认匹配令牌
        /// </summary>
        private byte[] verifyUserToken3;
        /// <summary>
        /// 用户确认匹配令牌
        /// </summary>
        public byte[] VerifyUserToken3
        {
            get { return this.verifyUserToken3; }
            private set { this.verifyUserToken3 = value; }
        }

        /// <summary>
        /// 用户请求确认验证密钥
        /// </summary>
        private byte[] clientRequestKey;
        /// <summary>
        /// 用户请求确认验证密钥
        /// </summary>
        public byte[] ClientRequestKey
        {
            get { return this.clientRequestKey; }
            private set { this.clientRequestKey = value; }
        }

        /// <summary>
        /// 用户请求确认验证密钥2
        /// </summary>
        private byte[] clientRequestKey2;
        /// <summary>
        /// 用户请求确认验证密钥2
        /// </summary>
        public byte[] ClientRequestKey2
        {
            get { return this.clientRequestKey2; }
            private set { this.clientRequestKey2 = value; }
        }

        /// <summary>
        /// 登录日期
        /// </summary>
        private byte[] loginDate;
        /// <summary>
        /// 登录日期
        /// </summary>
        public byte[] LoginDate
        {
            get { return this.loginDate; }
            private set { this.loginDate = value; }
        }

        /// <summary>
        /// 登录IP
        /// </summary>
        private byte[] loginIp;
        /// <summary>
        /// 登录IP
        /// </summary>
        public byte[] LoginIp
        {
            get { return this.loginIp; }
            private set { this.loginIp = value; }
        }

        /// <summary>
        /// 密码密钥
        /// </summary>
        private byte[] passwordKey;
        /// <summary>
        /// 密码密钥
        /// </summary>
        public byte[] PasswordKey
        {
            get { return this.passwordKey; }
            private set { this.passwordKey = value; }
        }

        /// <summary>
        /// 发送者匹配令牌
        /// </summary>
        private byte[] serverRequestToken;
        /// <summary>
        /// 发送者匹配令牌
        /// </summary>
        public byte[] ServerRequestToken
        {
            get { return this.serverRequestToken; }
            private set { this.serverRequestToken = value; }
        }


        /// <summary>
        /// 用户令牌
        /// </summary>
        private byte[] clientRequestToken;
        /// <summary>
        /// 用户令牌
        /// </summary>
        public byte[] ClientRequestToken
        {
            get { return this.clientRequestToken; }
            private set { this.clientRequestToken = value; }
        }

        /// <summary>
        /// 用户名
        /// </summary>
        private string username;
        /// <summary>
        /// 用户名
        /// </summary>
        public string Username
        {
            get { return this.username; }
            private set { this.username = value; }
        }

        /// <summary>
        /// 用户类型
        /// </summary>
        private UserType userType;
        /// <summary>
        /// 用户类型
        /// </summary>
        public UserType UserType
        {
            get { return this.userType; }
            private set { this.userType = value; }
        }

        /// <summary>
        /// 登录验证类型
        /// </summary>
        private VerifyUser verifyUser;
        /// <summary>
        /// 登录验证类型
        /// </summary>
        public VerifyUser VerifyUser
        {
            get { return this.verifyUser; }
            // Unlike the other properties in this class, this setter is public, so code outside
            // the parser can overwrite the parsed status.
            set { this.verifyUser = value; }
        } 
        #endregion

        
        /// <summary>
        /// 解析数据体
        /// </summary>
        /// <param name="buf"></param>
        protected override void ParseBody(ByteBuffer buf)
        {
            //获取消息类型（请求/答复）
            this.PacketType = (PacketType)buf.Get();

            // Only Request and Response are handled; any other type byte leaves every property
            // unset.
            switch (this.PacketType)
            {
                //请求包
                case PacketType.Request:
                    this.ParseRequest(buf);
                    break;
                //答复包
                case PacketType.Response:
                    this.ParseResponse(buf);
                    break;
            }
        }

        /// <summary>
        /// 解析请求数据体
        /// </summary>
        /// <param name="buf"></param>
        private void ParseRequest(ByteBuffer buf)
        {
            //匹配令牌
            int serverRequestTokenCount = buf.GetInt();
            this.ServerRequestToken = buf.GetByteArray(serverRequestTokenCount);

            //加密密码体
            int passwordCount = buf.GetInt();
            // The encrypted block is taken whole by its length prefix, so the outer buffer moves
            // past it before decryption. Its inner layout therefore never affects where the client
            // token below is read.
            byte[] enPasswordBody = buf.GetByteArray(passwordCount);
            // Fills Username, PasswordKey, UserType, LoginDate, LoginIp, ClientRequestKey2 and
            // ClientRequestKey from the decrypted bytes.
            this.ParsePasswordBody(enPasswordBody);

            //认证令牌
            int clientRequestTokenCount = buf.GetInt();
            this.ClientRequestToken = buf.GetByteArray(clientRequestTokenCount);
        }

        /// <summary>
        /// 解析回复数据体
        /// </summary>
        /// <param name="buf"></param>
        private void ParseResponse(ByteBuffer buf)
        {
            //匹配状态
            this.VerifyUser = (VerifyUser)buf.Get();

            //当匹配状态为合法的时候
            if (this.VerifyUser == VerifyUser.Normal)
            {
                //认证令牌
                int count = buf.GetInt();
                // This is reached only when the status byte is Normal; for any other status
                // nothing after that byte is read, and all token and key properties stay null.
                this.VerifyUserToken = buf.GetByteArray(count);

                //认证日期与时间
                buf.GetByteArray(8);

                //用户认证令牌
                count = buf.GetInt();
                // The 8-byte date just above is read only to step past it and is not stored.
                // Without that read, this count would be taken from the date bytes.
                this.VerifyUserToken2 = buf.GetByteArray(count);

                //用户确认令牌
                count = buf.GetInt();
                // Each token is length-prefixed, while the two keys that follow are fixed 16-byte
                // blocks with no prefix.
                this.VerifyUserToken3 = buf.GetByteArray(count);

                //密钥
                this.VerifyUserKey = buf.GetByteArray(16);

                //用户认证密钥
                this.VerifyUserKey2 = buf.GetByteArray(16);
            }
        } 

        /// <summary>
        /// 解析密码消息体
        /// </summary>
        /// <param name="enData"></param>
        /// <remarks>解密后的构成：用户名长度、用户名、密钥、用户类型、
        /// 登录日期、Ip、请求密钥2长度、请求密钥2、请求密钥长度、请求密钥</remarks>
        private void ParsePasswordBody(byte[] enData)
        {
            //对称密钥
            byte[] key = User.GetPwdDecryptKey();
            // The key comes from the User passed to the constructor, so parsing a request needs
            // that user to supply the decryption key.
            Crypter crypter = new Crypter();
            byte[] deData = crypter.Decrypt(enData, key);

            // A new ByteBuffer over the plaintext starts at its first byte and is independent of
            // the outer packet buffer.
            ByteBuffer buf = new ByteBuffer(deData);

            //用户名
            int count = buf.GetInt();
            // The username is length-prefixed; the password key, user-type byte, 8-byte date and
            // 4-byte IP after it all have fixed widths.
            this.Username = SocketUtil.GetString(buf.GetByteArray(count));

            //密钥
            this.PasswordKey = buf.GetByteArray(16);

            //用户类型
            this.UserType = (UserType)buf.Get();

            //登录日期
            this.LoginDate = buf.GetByteArray(8);

            //IP地址
            this.LoginIp = buf.GetByteArray(4);

            //请求令牌
            count = buf.GetInt();
            // ClientRequestKey2 is read before ClientRequestKey, so swapping these two reads would
            // exchange the keys.
            this.ClientRequestKey2 = buf.GetByteArray(count);

            //请求令牌
            count = buf.GetInt();
            // This is the last field read from the plaintext; any bytes after it are not read.
            this.ClientRequestKey = buf.GetByteArray(count);
        }
    }
}
