using SocketEntity;
using SocketUtils;

namespace SocketPacket.Out
{
    //消息包
    public class MessagePacket : BasicOutPacket
    {
        private string _sender;
        private string _receiver;
        private int _msgType;
        private byte[] _data;
        private UserType _userType;



        public MessagePacket(UserEntity user) : base(Command.Message, true, user)
        {
        }

        public MessagePacket(int seq, UserEntity user) : base(Command.Message, seq, true, user)
        {
        }


        public string Sender
        {
            get { return _sender; }
            set { _sender = value; }
        }
        public string Receiver
        {
            get { return _receiver; }
            set { _receiver = value; }
        }
        public int MsgType
        {
            get { return _msgType; }
            set { _msgType = value; }
        }
        public byte[] Data
        {
            get { return _data; }
            set { _data = value; }
        }
        public UserType UserType
        {
            get { return _userType; }
            set { _userType = value; }
        }



        /// <summary>
        /// Only requests carry the sender, receiver and payload; a response is just the type byte.
        /// </summary>
        protected override byte[] PutBody()
        {
            var bodyBuf = new ByteBuffer();
            bodyBuf.Put((byte) PacketType);
            switch (PacketType)
            {
                case PacketType.Request:
                    PutHeader(bodyBuf);
                    PutRequestBody(bodyBuf);
                    break;
                case PacketType.Response:
                    PutResponseBody(bodyBuf);
                    break;
            }
            return bodyBuf.ToByteArray();
        }


        /// <summary>
        /// Sender and Receiver are written with no null check, so both must be set for a request.
        /// </summary>
        private void PutHeader(ByteBuffer buf)
        {
            buf.Put((byte) UserType);
            var sender = SocketUtil.GetByteArray(Sender);
            buf.PutInt(sender.Length);
            buf.Put(sender);
			var receiver = SocketUtil.GetByteArray(Receiver);
            buf.PutInt(receiver.Length);
            buf.Put(receiver);
        }


        /// <summary>
        /// Data must be set: its length and bytes are written with no check.
        /// </summary>
        private void PutRequestBody(ByteBuffer buf)
        {
            buf.PutInt(MsgType);
            buf.PutInt(Data.Length);
            buf.Put(Data);
        }


        private void PutResponseBody(ByteBuffer buf)
        {

        }
    }
}
