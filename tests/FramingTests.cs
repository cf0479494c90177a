using SocketPacket;
using SocketPacket.In;
using SocketPacket.Out;

namespace SocketSystem.Tests
{
    public class FramingTests
    {
        class SequenceProbe : MessagePacket
        {
            public SequenceProbe(UserEntity user) : base(user) { }
            public static void SetLast(int value) { seq = value; }
        }

        [Fact]
        public void PutFillEmptiesTheBufferThenFramesTheClearBody()
        {
            var packet = new LoginTouchPacket(0x1234, Wire.User()) { PacketType = PacketType.Request };
            var buf = new ByteBuffer(new byte[] { 9, 9, 9 });
            packet.PutFill(buf);
            var read = new ByteBuffer(buf.ToByteArray());

            Assert.Equal(GlobalConfig.Header, read.Get());
            Assert.Equal(0x1234, read.GetInt());
            Assert.Equal(new byte[] { 0x00, 0x10 }, read.GetByteArray(2));
            Assert.Equal(1 + 4 + 5 + GlobalConfig.FixedTouch.Length, read.GetInt());
            Assert.Equal((byte)PacketType.Request, read.Get());
            Assert.Equal("alice", Wire.String(read));
            Assert.Equal(GlobalConfig.FixedTouch, read.GetByteArray(GlobalConfig.FixedTouch.Length));
            Assert.Equal(GlobalConfig.Tail, read.Get());
        }

        [Fact]
        public void FreshSequencesStayBetweenOneAnd7FFF()
        {
            SequenceProbe.SetLast(0x7ffe);
            Assert.Equal(0x7fff, new SequenceProbe(Wire.User()).Sequence);
            Assert.Equal(1, new SequenceProbe(Wire.User()).Sequence);
            Assert.Equal(2, new MessagePacket(Wire.User()).Sequence);
        }

        [Fact]
        public void NeedResendIsTrueSixTimesThenFalseAndTheTimeoutCountsDown()
        {
            var packet = new MessagePacket(Wire.User());
            for (int i = 0; i < 6; i++) Assert.True(packet.NeedResend());
            Assert.False(packet.NeedResend());

            packet.SetResendTime(SocketUtil.GetTimeMillis(DateTime.Now.AddSeconds(30)));
            Assert.InRange(packet.GetTimeoutLeft(), 20000, 30000);
            packet.SetResendTime(SocketUtil.GetTimeMillis(DateTime.Now.AddSeconds(-1)));
            Assert.True(packet.GetTimeoutLeft() < 0);
        }

        [Fact]
        public void AMissingKeyIsAnEncryptException()
        {
            var user = Wire.User();
            user.ServerSessionKey = null;
            var packet = new UserPacket(user) { PacketType = PacketType.Request, UserCommand = UserCommand.All };
            var error = Assert.Throws<PacketException>(() => packet.PutFill(new ByteBuffer()));
            Assert.Equal(PacketExceptionType.Encrypt, error.PacketExceptionType);
        }

        [Fact]
        public void ABodyUnderAnotherKeyIsADecryptError()
        {
            var frame = Wire.Cut(new UserPacket(Wire.User()) { PacketType = PacketType.Request, UserCommand = UserCommand.All });
            var other = Wire.User();
            other.ServerSessionKey = Wire.Key(100);
            Assert.Equal(PacketState.DecryptError, new UserReplyPacket(frame.Sequence, frame.Body, other).PacketState);
            Assert.Equal(PacketState.Normal, new UserReplyPacket(frame.Sequence, frame.Body, Wire.User()).PacketState);
        }

        [Fact]
        public void ACutShortBodyIsAParseError()
        {
            var body = new ByteBuffer();
            body.Put((byte)PacketType.Request);
            body.PutInt(9);
            body.Put(new byte[] { 1, 2 });
            var packet = new LoginRequestTokenReplyPacket(1, body.ToByteArray(), Wire.User());
            Assert.Equal(PacketState.ParseError, packet.PacketState);
        }
    }
}
