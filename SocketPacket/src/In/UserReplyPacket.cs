/*
 * Decodes incoming user packets (command User) into a UserCommand and an optional list of
 * UserEntity records. ParseBody reads a packet-type byte and a command byte, then picks one of
 * four readers from that pair. A list is sent as an int count followed by that many user records,
 * each read by ParseUser. Two of the readers only consume a single byte and store nothing, so
 * UserList stays null for them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SocketEntity;

namespace SocketPacket.In
{
    /// <summary>
    /// 用户请求/答复包#(32)#
    /// </summary>
    public class UserReplyPacket : BasicInPacket
    {
        /// <summary>
        /// 初始化包
        /// </summary>
        /// <param name="seq"></param>
        /// <param name="body"></param>
        /// <param name="user"></param>
        public UserReplyPacket(int seq, byte[] body, UserEntity user)
            : base(Command.User, seq, body, user)
        {
        }

        #region Field And Parament

        /// <summary>
        /// 用户指令类型
        /// </summary>
        private UserCommand userCommand;
        /// <summary>
        /// 用户指令类型
        /// </summary>
        public UserCommand UserCommand
        {
            get { return this.userCommand; }
            private set { this.userCommand = value; }
        }

        /// <summary>
        /// 用户列表
        /// </summary>
        private List<UserEntity> userList;
        /// <summary>
        /// 用户列表
        /// </summary>
        public List<UserEntity> UserList
        {
            get { return this.userList; }
            private set { this.userList = value; }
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

            //获取指令类型（全部/单个等）
            this.UserCommand = (UserCommand)buf.Get();

            // Both bytes are read before the dispatch, so the command byte is consumed even when
            // the type is neither Request nor Response.
            switch (this.PacketType)
            {
                //请求包
                case PacketType.Request:
                    this.ParseRequestBody(this.UserCommand, buf);
                    break;
                //答复包
                case PacketType.Response:
                    this.ParseResponseBody(this.UserCommand, buf);
                    break;
            }
        }

        /// <summary>
        /// 解析请求数据体
        /// </summary>
        /// <param name="command"></param>
        /// <param name="buf"></param>
        private void ParseRequestBody(UserCommand command, ByteBuffer buf)
        {
            // Request commands other than All and Single read nothing further.
            switch (command)
            {
                //全部
                case UserCommand.All:
                    this.ParseRequestAll(buf);
                    break;
                //单体
                case UserCommand.Single:
                    this.ParseRequestSingle(buf);
                    break;
            }
        }

        /// <summary>
        /// 请求对所有用户发生指令
        /// </summary>
        /// <param name="buf"></param>
        private void ParseRequestAll(ByteBuffer buf)
        {
            //读取状态字节
            buf.Get();
        }

        /// <summary>
        /// 对单个用户发指令
        /// </summary>
        /// <param name="buf"></param>
        private void ParseRequestSingle(ByteBuffer buf)
        {
            // The count is read before the list is created, and a count of 0 leaves an empty list.
            // The list is created only if it is null, so records are appended to any list already
            // present.
            int count = buf.GetInt();
            if (this.UserList == null)
            {
                this.UserList = new List<UserEntity>();
            }
            // For example, a count of 2 reads two name/type/status records back to back.
            for (int i = 0; i < count; i++)
            {
                UserEntity user = this.ParseUser(buf);
                this.UserList.Add(user);
            }
        }

        /// <summary>
        /// 解析答复数据体
        /// </summary>
        /// <param name="command"></param>
        /// <param name="buf"></param>
        private void ParseResponseBody(UserCommand command, ByteBuffer buf)
        {
            switch (command)
            {
                //全部
                case UserCommand.All:
                    this.ParseResponseAll(buf);
                    break;
                //单体
                case UserCommand.Single:
                    this.ParseResponseSingle(buf);
                    break;
            }
        }

        /// <summary>
        /// 在线用户列表
        /// </summary>
        /// <param name="buf"></param>
        private void ParseResponseAll(ByteBuffer buf)
        {
            this.ParseUserList(buf);
        }
        /// <summary>
        /// 获取用户类型
        /// </summary>
        /// <param name="buf"></param>
        private void ParseResponseSingle(ByteBuffer buf)
        {
            //读取用户类型字节
            buf.Get();
        }

        /// <summary>
        /// 解析客户端列表
        /// </summary>
        /// <param name="buf"></param>
        private void ParseUserList(ByteBuffer buf)
        {
            int count = buf.GetInt();
            // Unlike the single-request reader, this always replaces UserList with a new list
            // before filling it.
            this.UserList = new List<UserEntity>();
            for (int i = 0; i < count; i++)
            {
                UserEntity user = this.ParseUser(buf);
                this.UserList.Add(user);
            }
        }


        /// <summary>
        /// 从Buffer里面获取单个用户的信息
        /// </summary>
        /// <param name="buf">ByteBuffer</param>
        /// <returns></returns>
        private UserEntity ParseUser(ByteBuffer buf)
        {
            // Each call builds a new UserEntity and advances the buffer past exactly one record;
            // the loops rely on this so that the next record starts where this one ends.
            UserEntity user = new UserEntity();

            int len = buf.GetInt();
            // The name comes first with its int length, then one byte each for UserType and
            // UserStatus. Reading them in another order would misalign every later record.
            user.UserName = SocketUtil.GetString(buf.GetByteArray(len));
            user.UserType = (UserType)buf.Get();
            user.UserStatus = (UserStatus)buf.Get();
            return user;
        }
    }
}
