using System.Linq;
using SocketPacket;

namespace SocketSystem.Tests
{
    /// <summary>
    /// A frame cut apart as a receiver reads it: header, sequence, command, body length, body, tail.
    /// </summary>
    class Frame
    {
        public int Sequence;
        public Command Command;
        public byte[] Body;
    }

    static class Wire
    {
        public static byte[] Key(int first)
        {
            return Enumerable.Range(first, 16).Select(i => (byte)i).ToArray();
        }

        /// <summary>
        /// A user with every key and token of the login steps, each different.
        /// </summary>
        public static UserEntity User()
        {
            return new UserEntity
            {
                UserName = "alice", NickName = "Alice", Password = "secret",
                UserType = UserType.Controller, UserStatus = UserStatus.STATUS_BUSY,
                LoginDate = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 }, LoginIp = new byte[] { 127, 0, 0, 1 },
                PwdKey = Key(10), ServerSessionKey = Key(20), ServerVerifyUserKey = Key(30),
                ServerVerifyUserKey2 = Key(40), ServerVerifyTokenKey = Key(50),
                ServerVerifyTokenKey2 = Key(60), ServerVerifyTokenKey3 = Key(70),
                ServerTouchToken = new byte[] { 0xA1 }, ServerRequestToken = new byte[] { 0xA2, 0xA2 },
                ServerVerifyUserToken = new byte[] { 0xA3 }, ServerVerifyUserToken2 = new byte[] { 0xA4 },
                ServerVerifyUserToken3 = new byte[] { 0xA5 }, ServerVerifyTokenToken = new byte[] { 0xA6 },
                ServerVerifyTokenToken2 = new byte[] { 0xA7 }, ServerVerifyTokenToken3 = new byte[] { 0xA8 },
                ClientRequestToken = new byte[] { 0xA9 }, ClientRequestKey = new byte[] { 0xAA },
                ClientRequestReserveKey = new byte[] { 0xAB }
            };
        }

        public static Frame Cut(BasicOutPacket packet)
        {
            var written = new ByteBuffer();
            packet.PutFill(written);
            byte[] bytes = written.ToByteArray();
            var buf = new ByteBuffer(bytes);
            Assert.Equal(GlobalConfig.Header, buf.Get());
            var frame = new Frame { Sequence = buf.GetInt() };
            byte[] command = buf.GetByteArray(2);
            frame.Command = (Command)(command[0] << 8 | command[1]);
            frame.Body = buf.GetByteArray(buf.GetInt());
            Assert.Equal(GlobalConfig.Tail, buf.Get());
            Assert.Equal(bytes.Length, 12 + frame.Body.Length);
            return frame;
        }

        /// <summary>
        /// The body of the packet's frame decrypted with the key, to be read field by field.
        /// </summary>
        public static ByteBuffer Open(BasicOutPacket packet, byte[] key)
        {
            return new ByteBuffer(new Crypter().Decrypt(Cut(packet).Body, key));
        }

        public static string String(ByteBuffer buf)
        {
            return SocketUtil.GetString(buf.GetByteArray(buf.GetInt()));
        }

        public static byte[] Bytes(ByteBuffer buf)
        {
            return buf.GetByteArray(buf.GetInt());
        }
    }
}
