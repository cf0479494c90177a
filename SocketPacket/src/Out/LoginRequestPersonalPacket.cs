/*
 * Builds the outgoing body for the personal-info request (command LoginRequestPersonal) from
 * tokens and the nickname stored on the packet's User. PutBody writes the packet-type byte. A
 * request then carries three length-prefixed tokens, and a response carries one length-prefixed
 * nickname.
 */
using SocketEntity;
namespace SocketPacket.Out
{
    /// <summary>
    /// 请求获取当前认证用户 命令码#(20)#
    /// </summary>
    public class LoginRequestPersonalPacket : BasicOutPacket
    {

        /// <summary>
        /// 初始化包
        /// </summary>
        /// <param name="user">请求用户</param>
        public LoginRequestPersonalPacket(UserEntity user)
            : base(Command.LoginRequestPersonal, true, user)
        {

        }

        /// <summary>
        /// 初始化包
        /// </summary>
        /// <param name="seq">包序列</param>
        /// <param name="user">请求用户</param>
        public LoginRequestPersonalPacket(int seq, UserEntity user)
            : base(Command.LoginRequestPersonal, seq, true, user)
        {

        }

        #region Field And Paramenter

        /// <summary>
        /// 请求包类型
        /// </summary>
        private PacketType outPacketType;
        /// <summary>
        /// 请求包类型
        /// </summary>
        public PacketType OutPacketType
        {
            get { return this.outPacketType; }
            set { this.outPacketType = value; }
        }

        #endregion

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
                //请求
                case PacketType.Request:
                    this.GetRequestBody(buf);
                    break;
                //返回
                case PacketType.Response:
                    this.GetResponseBody(buf);
                    break;
            }

            // Any other packet type gives a one-byte body.
            return buf.ToByteArray();
        }

        /// <summary>
        /// 请求数据体
        /// </summary>
        /// <param name="buf"></param>
        private void GetRequestBody(ByteBuffer buf)
        {
            //请求认证
            buf.PutInt(this.User.ServerVerifyUserToken3.Length);
            // Each token's Length is read before it is written, so all three User tokens must be
            // non-null before PutBody runs. The order is user token 3, request token, then
            // verify-token token 2.
            buf.Put(this.User.ServerVerifyUserToken3);

            //请求验证令牌
            buf.PutInt(this.User.ServerRequestToken.Length);
            buf.Put(this.User.ServerRequestToken);

            //请求验证令牌-登录匹配时
            buf.PutInt(this.User.ServerVerifyTokenToken2.Length);
            buf.Put(this.User.ServerVerifyTokenToken2);
        }

        /// <summary>
        /// 响应请求
        /// </summary>
        /// <param name="buf"></param>
        private void GetResponseBody(ByteBuffer buf)
        {
            // The nickname is converted with SocketUtil.GetByteArray, and the prefix is its byte
            // length, not its character count.
            byte[] nickName = SocketUtil.GetByteArray(this.User.NickName);

            buf.PutInt(nickName.Length);
            buf.Put(nickName);
        }

    }
}
