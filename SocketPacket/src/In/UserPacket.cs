using System;
using System.Collections.Generic;
using SocketEntity;
using SocketUtils;

namespace SocketPacket.In
{
    //在线用户列表包
    public class UserPacket : BasicOutPacket
    {

        /// <summary>
        /// Always asks for an ack.
        /// </summary>
        public UserPacket(UserEntity user) : base(Command.User, true, user)
        {
        }

        public UserPacket(int seq, UserEntity user) : base(Command.User, seq, true, user)
        {
        }


        public UserCommand UserCommand { get; set; }
        public List<UserEntity> UserList { get; set; }
        public UserType UserType { get; set; }


        /// <summary>
        /// Body is packet type, user command, then a part that depends on both; other type and
        /// command pairs add nothing after the two bytes.
        /// </summary>
        protected override byte[] PutBody()
        {
            var bodyBuf = new ByteBuffer();
            bodyBuf.Put((byte)PacketType);
            bodyBuf.Put((byte)UserCommand);
            switch (PacketType)
            {
                case PacketType.Request:
                    GetRequestBody(UserCommand, bodyBuf);
                    break;
                case PacketType.Response:
                    GetResponseBody(UserCommand, bodyBuf);
                    break;
            }
            return bodyBuf.ToByteArray();
        }

        private void GetRequestBody(UserCommand command, ByteBuffer buf)
        {
            switch (command)
            {
                case UserCommand.All:
                    GetRequestAllBody(buf);
                    break;
                case UserCommand.Single:
                    GetRequestSingleBody(buf);
                    break;
            }
        }

        /// <summary>
        /// A single zero byte keeps the body non-empty; an empty body would be dropped entirely by
        /// PutBody.
        /// </summary>
        private void GetRequestAllBody(ByteBuffer buf)
        {
            buf.Put((byte)0);
        }

        private void GetRequestSingleBody(ByteBuffer buf)
        {
            // Null or empty list writes count 0 with no entries.
            bool isOk = UserList != null && UserList.Count > 0;
            if (!isOk)
            {
                buf.PutInt(0);
                return;
            }
            buf.PutInt(UserList.Count);
            foreach (UserEntity user in UserList)
            {
                PutUser(user, buf);
            }
        }

        private void GetResponseBody(UserCommand command, ByteBuffer buf)
        {
            switch (command)
            {
                case UserCommand.All:
                    GetResponseAllBody(buf);
                    break;
                case UserCommand.Single:
                    GetResponseSingleBody(buf);
                    break;
            }
        }

        private void GetResponseAllBody(ByteBuffer buf)
        {

            // Here only null is tested; an empty list writes count 0 through the normal path.
            bool isOk = UserList != null;
            if (!isOk)
            {
                buf.PutInt(0);
                return;
            }
            buf.PutInt(UserList.Count);
            foreach (UserEntity user in UserList)
            {
                PutUser(user, buf);
            }
        }
        private void GetResponseSingleBody(ByteBuffer buf)
        {
            buf.Put((byte)0);
        }




        /// <summary>
        /// Entry layout: name length, name bytes, type byte, status byte.
        /// </summary>
        private void PutUser(UserEntity u, ByteBuffer buf)
        {
            var data = SocketUtil.GetByteArray(u.UserName);
            buf.PutInt(data.Length);
            buf.Put(data);
            buf.Put((byte)u.UserType);
            buf.Put((byte)u.UserStatus);
        }
    }
}
