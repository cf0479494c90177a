/*
 * Builds the outgoing body of the token-verification exchange (command LoginVerifyToken) entirely
 * from token, key and date fields on the packet's User. After the type byte, a request carries
 * four length-prefixed tokens, with the login date between the third and the fourth. A response
 * interleaves raw keys, dates and the IP with three length-prefixed tokens.
 */
using SocketEntity;

namespace SocketPacket.Out
{
    /// <summary>
    /// 用户验证令牌 命令码#(19)#
    /// </summary>
    public class LoginVerifyTokenPacket : BasicOutPacket
    {
        /// <summary>
        /// 初始化用户认证包
        /// </summary>
        /// <param name="user"></param>
        public LoginVerifyTokenPacket(UserEntity user)
            : base(Command.LoginVerifyToken, true, user)
        {

        }

        /// <summary>
        /// 初始化用户认证包
        /// </summary>
        /// <param name="seq"></param>
        /// <param name="user"></param>
        public LoginVerifyTokenPacket(int seq,UserEntity user)
            : base(Command.LoginVerifyToken, seq, true, user)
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
                //请求
                case PacketType.Request:
                    this.GetRequestBody(buf);
                    break;
                //返回
                case PacketType.Response:
                    this.GetResponseBody(buf);
                    break;
            }

            return buf.ToByteArray();
        }

        /// <summary>
        /// 发送者信息
        /// </summary>
        /// <param name="buf"></param>
        private void GetRequestBody(ByteBuffer buf)
        {
            // Each Length access here requires that token to be non-null.
            buf.PutInt(this.User.ServerVerifyUserToken3.Length);
            buf.Put(this.User.ServerVerifyUserToken3);

            buf.PutInt(this.User.ServerRequestToken.Length);
            buf.Put(this.User.ServerRequestToken);

            buf.PutInt(this.User.ServerVerifyUserToken.Length);
            buf.Put(this.User.ServerVerifyUserToken);

            // The date is written raw with no length, so the receiver must already know its width.
            buf.Put(this.User.LoginDate);

            buf.PutInt(this.User.ServerVerifyUserToken2.Length);
            buf.Put(this.User.ServerVerifyUserToken2);
        }
        
        /// <summary>
        /// 用户信息
        /// </summary>
        /// <param name="buf"></param>
        private void GetResponseBody(ByteBuffer buf)
        {
            // The keys, date and IP carry no prefix; only the three tokens do. LoginDate is
            // written twice: after the first key and again after the third key.
            buf.Put(this.User.ServerVerifyTokenKey);
            buf.Put(this.User.LoginDate);
            buf.Put(this.User.LoginIp);

            buf.PutInt(this.User.ServerVerifyTokenToken.Length);
            buf.Put(this.User.ServerVerifyTokenToken);

            buf.Put(this.User.ServerVerifyTokenKey2);

            buf.PutInt(this.User.ServerVerifyTokenToken2.Length);
            buf.Put(this.User.ServerVerifyTokenToken2);

            buf.Put(this.User.ServerVerifyTokenKey3);
            buf.Put(this.User.LoginDate);

            buf.PutInt(this.User.ServerVerifyTokenToken3.Length);
            buf.Put(this.User.ServerVerifyTokenToken3);
        }
    }
}
