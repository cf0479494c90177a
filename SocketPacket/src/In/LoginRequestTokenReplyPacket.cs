using SocketEntity;

namespace SocketPacket.In
{
    //服务端接收请求包
    public class LoginRequestTokenReplyPacket : BasicInPacket
    {

        public LoginRequestTokenReplyPacket(int seq, byte[] body, UserEntity user) : base(Command.LoginRequestToken, seq, body, user)
        {
        }

        public byte[] ServerTouchToken { get; private set; }
        public byte[] ClientRequestToken { get; private set; }
        public byte[] ServerRequestToken { get; private set; }


        /// <summary>
        /// A type byte other than Request or Response leaves all token fields null.
        /// </summary>
        protected override void ParseBody(ByteBuffer buf)
        {
            PacketType = (PacketType)buf.Get();
            switch (PacketType)
            {
                case PacketType.Request:
                    ParseRequest(buf);
                    break;
                case PacketType.Response:
                    ParseResponse(buf);
                    break;
            }
        }


        /// <summary>
        /// Each token is a 4-byte length then its bytes, read in this order.
        /// </summary>
        private void ParseRequest(ByteBuffer buf)
        {
            int serverTouchTokenLength = buf.GetInt();
            ServerTouchToken = buf.GetByteArray(serverTouchTokenLength);
            int clientRequestTokenLength = buf.GetInt();
            ClientRequestToken = buf.GetByteArray(clientRequestTokenLength);
        }

        /// <summary>
        /// A response carries only the server request token.
        /// </summary>
        private void ParseResponse(ByteBuffer buf)
        {
            int serverRequestTokenLength = buf.GetInt();
            ServerRequestToken = buf.GetByteArray(serverRequestTokenLength);
        }
    }
}
