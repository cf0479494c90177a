using System.Text;
using SocketEntity ;
namespace SocketPacket.In
{
    /// <summary>
    /// 用户请求登录触发 命令码#(16)#
    /// </summary>
    public class LoginTouchReplyPacket : BasicInPacket
    {
        /// <summary>
        /// 初始化包
        /// </summary>
        /// <param name="seq"></param>
        /// <param name="body"></param>
        /// <param name="user"></param>
        public LoginTouchReplyPacket(int seq, byte[] body, UserEntity user)
            : base(Command.LoginTouch, seq, body, user)
        {
        }

        #region Field And Parament

        /// <summary>
        /// 固定触发
        /// </summary>
        private byte[] fixedTouch;
        /// <summary>
        /// 固定触发
        /// </summary>
        public byte[] FixedTouch
        {
            get { return this.fixedTouch; }
            private set { this.fixedTouch = value; }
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
        /// 日期
        /// </summary>
        private byte[] loginDate;
        /// <summary>
        /// 日期
        /// </summary>
        public byte[] LoginDate
        {
            get { return this.loginDate; }
            private set { this.loginDate = value; }
        }

        /// <summary>
        /// 登陆IP
        /// </summary>
        private byte[] loginIp;
        /// <summary>
        /// 登陆IP
        /// </summary>
        public byte[] LoginIp
        {
            get { return this.loginIp; }
            private set { this.loginIp = value; }
        }

        /// <summary>
        /// 服务器触发令牌
        /// </summary>
        private byte[] serverTouchToken;
        /// <summary>
        /// 服务器触发令牌
        /// </summary>
        public byte[] ServerTouchToken
        {
            get { return this.serverTouchToken; }
            private set { this.serverTouchToken = value; }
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

            // The first body byte picks the layout. Any value other than Request or Response reads
            // nothing more and leaves every property null.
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
            //获取用户名
            int count = buf.GetInt();
            // The user name is an int count followed by that many bytes. The touch after it has no
            // length prefix, so its size comes from GlobalConfig.FixedTouch and both ends must use
            // the same configured value.
            this.Username = SocketUtil.GetString(buf.GetByteArray(count));

            //获取触发
            this.FixedTouch = buf.GetByteArray(GlobalConfig.FixedTouch.Length);
        }

        /// <summary>
        /// 解析回复数据体
        /// </summary>
        /// <param name="buf"></param>
        private void ParseResponse(ByteBuffer buf)
        {
            //日期
            this.LoginDate = buf.GetByteArray(8);

            //IP
            this.LoginIp = buf.GetByteArray(4);

            //令牌
            int count = buf.GetInt();
            // The reply layout is 8 date bytes, 4 IP bytes, then a length-prefixed token. It must
            // stay in step with LoginTouchPacket.GetResponseBody.
            this.ServerTouchToken = buf.GetByteArray(count);

        }

    }
}
