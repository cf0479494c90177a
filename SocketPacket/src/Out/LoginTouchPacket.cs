/*
 * Builds the outgoing body of the login-touch exchange (command LoginTouch). After a type byte, a
 * request carries the username and the fixed touch bytes. A response carries the date, IP and
 * touch token taken from the User.
 */
using SocketEntity;
namespace SocketPacket.Out
{
    /// <summary>
    /// 用户请求登录触发 命令码#(16)#
    /// </summary>
    public class LoginTouchPacket : BasicOutPacket
    {
        /// <summary>
        /// 初始化包
        /// </summary>
        /// <param name="user"></param>
        public LoginTouchPacket(UserEntity user)
            : base(Command.LoginTouch, true, user)
        {
        }
        /// <summary>
        /// 初始化包
        /// </summary>
        /// <param name="seq"></param>
        /// <param name="user"></param>
        public LoginTouchPacket(int seq, UserEntity user)
            : base(Command.LoginTouch, seq, true, user)
        {
        }


        /// <summary>
        /// 放置body体
        /// </summary>
        /// <returns></returns>
        protected override byte[] PutBody()
        {
            ByteBuffer buf = new ByteBuffer();

            //将消息类型转为一个字节
            buf.Put((byte)this.PacketType);

            //根据控制码向字节流中填充数据
            switch (this.PacketType)
            {
                //请求登录触发
                case PacketType.Request:
                    this.GetRequestBody(buf);
                    break;
                //返回登录触发的情况
                case PacketType.Response:
                    this.GetResponseBody(buf);
                    break;
            }

            return buf.ToByteArray();
        }

        private void GetRequestBody(ByteBuffer buf)
        {
            byte[] username = SocketUtil.GetByteArray(this.User.UserName);

            buf.PutInt(username.Length);
            buf.Put(username);
            // FixedTouch is written with no length prefix. LoginTouchReplyPacket reads it back
            // using GlobalConfig.FixedTouch.Length, so both ends need the same value.
            buf.Put(GlobalConfig.FixedTouch);
        }

        private void GetResponseBody(ByteBuffer buf)
        {
            // Date and IP have no prefix either. The reply parser takes exactly 8 and 4 bytes, so
            // User.LoginDate and LoginIp must be those sizes.
            buf.Put(this.User.LoginDate);
            buf.Put(this.User.LoginIp);

            buf.PutInt(this.User.ServerTouchToken.Length);
            buf.Put(this.User.ServerTouchToken);
        }
    }
}
