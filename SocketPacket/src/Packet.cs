using SocketEntity;
using SocketUtils;

namespace SocketPacket
{
    /// <summary>
    /// Base of every packet: a command, a sequence number, the user whose keys encrypt the body,
    /// and the header and tail bytes framing it on the wire.
    /// </summary>
    public class Packet
    {

        #region 属性

        /// <summary>
        /// 命令
        /// </summary>
        public Command Command { get; private set; }

        /// <summary>
        /// 用户
        /// </summary>
        public UserEntity User { get; private set; }

        /// <summary>
        /// 序列号
        /// </summary>
        public int Sequence { get; set; }

        /// <summary>
        /// 包头
        /// </summary>
        public byte Header { get; set; }
        /// <summary>
        /// 包尾
        /// </summary>
        public byte Tail { get; set; }


        /// <summary>
        /// Draws a fresh sequence number; used when building a new outgoing packet.
        /// </summary>
        public Packet(Command cmd, UserEntity user)
        {
            Header = GlobalConfig.Header;
            Tail = GlobalConfig.Tail;
            User = user;
            Command = cmd;
            Sequence = GetNextSeq();
        }

        /// <summary>
        /// Keeps the caller's sequence, so a reply or a parsed packet carries the number it belongs
        /// to.
        /// </summary>
        public Packet(Command cmd, int seq, UserEntity user)
        {
            Header = GlobalConfig.Header;
            Tail = GlobalConfig.Tail;
            User = user;
            Command = cmd;
            Sequence = seq;
        }


        public PacketState PacketState { get; set; }
        public PacketType PacketType { get; set; }

        #endregion

        #region 方法

        public override int GetHashCode()
        {
            return Hash(Sequence, Command);
        }


        /// <summary>
        /// The sequence goes in the upper bits and the command in the lower 16, e.g. sequence 3
        /// with command 5 gives 0x30005, so the pair can key a lookup.
        /// </summary>
        public static int Hash(int sequence,Command command)
        {
            return sequence << 16 | (int)command;
        }

     
        /// <summary>
        /// Sequences stay in 1..0x7fff: the mask wraps 0x7fff to 0, and 0 is skipped, so 0x7fff is
        /// followed by 1.
        /// </summary>
        protected int GetNextSeq()
        {
            seq++;
            seq &= 0x7fff;
            if (seq == 0) seq++;
            return seq;
        }

        #endregion

        /// <summary>
        /// Shared by all packets and seeded randomly, so numbering does not restart at the same
        /// value each run.
        /// </summary>
        protected static int seq = SocketUtil.Random.Next();
    }
}
