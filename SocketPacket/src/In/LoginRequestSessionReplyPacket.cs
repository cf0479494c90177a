/*
 * Decodes the body of an incoming session-key packet (command LoginRequestSessionKey) into the
 * properties below. ParseBody receives a ByteBuffer over the body, and its first byte picks the
 * request or the response layout. Only the fields of the chosen layout are filled; the rest stay
 * null or default. Variable-length values are read as an int count followed by that many bytes.
 * Fixed-width values are read as raw 4-, 8- or 16-byte blocks, so the reads must follow the
 * sender's order exactly.
 */
using System.Text;
using SocketEntity;
namespace SocketPacket.In
{
    /// <summary>
    /// 开始获取用户会话 命令码#(21)#
    /// </summary>
    public class LoginRequestSessionReplyPacket : BasicInPacket
    {
        /// <summary>
        /// Passes the body and user to BasicInPacket with Command.LoginRequestSessionKey fixed;
        /// this type adds only the parsing below.
        /// </summary>
        public LoginRequestSessionReplyPacket(int seq, byte[] body, UserEntity user)
            : base(Command.LoginRequestSessionKey, seq, body, user)
        {

        }

        #region Field And Parament

        /// <summary>
        /// 认证令牌
        /// </summary>
        private byte[] serverVerifyUserToken3;
        /// <summary>
        /// 认证令牌
        /// </summary>
        public byte[] ServerVerifyUserToken3
        {
            get { return this.serverVerifyUserToken3; }
            set { this.serverVerifyUserToken3 = value; }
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
            set { this.loginDate = value; }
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
            set { this.loginIp = value; }
        }

        /// <summary>
        /// 认证令牌
        /// </summary>
        private byte[] serverVerifyTokenToken;
        /// <summary>
        /// 认证令牌
        /// </summary>
        public byte[] ServerVerifyTokenToken
        {
            get { return this.serverVerifyTokenToken; }
            set { this.serverVerifyTokenToken = value; }
        }

        /// <summary>
        /// 用户状态
        /// </summary>
        private UserStatus userStatus;
        /// <summary>
        /// 用户状态
        /// </summary>
        public UserStatus UserStatus
        {
            get { return this.userStatus; }
            set { this.userStatus = value; }
        }

        /// <summary>
        /// 认证令牌
        /// </summary>
        private byte[] serverRequestToken;
        /// <summary>
        /// 认证令牌
        /// </summary>
        public byte[] ServerRequestToken
        {
            get { return this.serverRequestToken; }
            set { this.serverRequestToken = value; }
        }

        /// <summary>
        /// 会话密钥
        /// </summary>
        private byte[] sessionKey;
        /// <summary>
        /// 会话密钥
        /// </summary>
        public byte[] SessionKey
        {
            get { return this.sessionKey; }
            set { this.sessionKey = value; }
        }

        /// <summary>
        /// 用户名称
        /// </summary>
        private string username;
        /// <summary>
        /// 用户名称
        /// </summary>
        public string Username
        {
            get { return this.username; }
            set { this.username = value; }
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

            // A packet-type byte other than Request or Response leaves every property unset, and
            // no error is raised here.
            switch (this.PacketType)
            {
                //请求包
                case PacketType.Request:
                    this.ParseRequest(buf);
                    break;
                //答复包
                case PacketType.Response:
                    // The response layout also fills LoginIp, which the request layout sets too;
                    // the token, date and status properties stay unset on this path.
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
            //认证令牌
            int count = buf.GetInt();
            // This is a length-prefixed read: the int just read gives the byte count, so a count
            // of 20 takes the next 20 bytes. The 8-byte date and 4-byte IP that follow carry no
            // prefix, so this reader fixes their widths.
            this.ServerVerifyUserToken3 = buf.GetByteArray(count);

            //登录日期
            this.LoginDate = buf.GetByteArray(8);

            //登录IP
            this.LoginIp = buf.GetByteArray(4);

            //认证令牌
            count = buf.GetInt();
            this.ServerVerifyTokenToken = buf.GetByteArray(count);

            //用户状态(忙碌/空闲)
            this.UserStatus = (UserStatus)buf.Get();

            //认证令牌
            count = buf.GetInt();
            // The third token ends the request layout; nothing after it in the buffer is read.
            this.ServerRequestToken = buf.GetByteArray(count);
        }

        /// <summary>
        /// 解析回复数据体
        /// </summary>
        /// <param name="buf"></param>
        private void ParseResponse(ByteBuffer buf)
        {
            //会话密钥
            this.SessionKey = buf.GetByteArray(16);

            //用户名称
            int nameLen = buf.GetInt();
            // The name's int length comes before the name bytes, and SocketUtil.GetString turns
            // those bytes into text. The session key read before it is a fixed 16 bytes with no
            // prefix.
            this.Username = SocketUtil.GetString(buf.GetByteArray(nameLen));

            //IP地址
            this.LoginIp = buf.GetByteArray(4);

        }
    }
}
