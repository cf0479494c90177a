/*
 * Builds the outgoing body of a client-list packet (command Client) from a ClientCommand and a
 * list of ClientEntity records. PutBody writes the packet-type byte; each of its two branches then
 * writes the command byte before its own section. PutClientEntity writes one client record as
 * seven strings through PutString, plus one status byte after the client type.
 */
using System.Collections.Generic;
using SocketEntity ;

namespace SocketPacket.Out
{
    public class ClientPacket : BasicOutPacket
    {
        #region Constructor

        /// <summary>
        /// 构建请求回复包
        /// </summary>
        /// <param name="user"></param>
        public ClientPacket(UserEntity user)
            : base(Command.Client, true, user)
        {
        }
        /// <summary>
        /// 构建请求回复包
        /// </summary>
        /// <param name="seq"></param>
        /// <param name="user"></param>
        public ClientPacket(int seq, UserEntity user)
            : base(Command.Client, seq, true, user)
        {
        }


        #endregion

        #region Field and Property

        /// <summary>
        /// 请求指令类型
        /// </summary>
        private ClientCommand clientCommand;
        /// <summary>
        /// 请求指令类型
        /// </summary>
        public ClientCommand ClientCommand
        {
            get { return this.clientCommand; }
            set { this.clientCommand = value; }
        }


        /// <summary>
        /// 客户端列表
        /// </summary>
        private List<ClientEntity> clientList;
        /// <summary>
        /// 客户端列表
        /// </summary>
        public List<ClientEntity> ClientList
        {
            get { return this.clientList; }
            set { this.clientList = value; }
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

            // A packet type other than Request or Response gives a body of just that one byte.
            switch (this.PacketType)
            {
                //请求、响应者请求
                case PacketType.Request:
                    this.PutRequest(buf);
                    break;
                //发起者回复
                case PacketType.Response:
                    this.PutResponse(buf);
                    break;
            }
            return buf.ToByteArray();
        }


        private void PutRequest(ByteBuffer buf)
        {
            // In a request the command byte comes second; All adds nothing after it, and an
            // unknown command also ends the body here.
            buf.Put((byte)this.ClientCommand);
            switch (this.ClientCommand)
            {
                case ClientCommand.All:
                    this.PutRequestAll(buf);
                    break;
                case ClientCommand.Single:
                    this.PutRequestSingle(buf);
                    break;
            }
        }

        /// <summary>
        /// 请求在线情况
        /// </summary>
        /// <param name="buf"></param>
        private void PutRequestAll(ByteBuffer buf)
        {
            
        }

        /// <summary>
        /// 请求单体信息
        /// </summary>
        /// <param name="buf"></param>
        private void PutRequestSingle(ByteBuffer buf)
        {
            // The same count and clients as the list reply; 0 for a null or empty list.
            this.PutResponseAll(buf);
        }

        /// <summary>
        /// The response section also starts with the command byte, but its Single case writes one
        /// record without a count.
        /// </summary>
        private void PutResponse(ByteBuffer buf)
        {
            buf.Put((byte)this.ClientCommand);
            switch (this.ClientCommand)
            {
                case ClientCommand.All:
                    this.PutResponseAll(buf);
                    break;
                case ClientCommand.Single:
                    this.PutResponseSingle(buf);
                    break;
            }
        }

        /// <summary>
        /// 回复在线列表
        /// </summary>
        /// <param name="buf"></param>
        private void PutResponseAll(ByteBuffer buf)
        {
            // A null list is sent as count 0 with no records, the same bytes as an empty list;
            // three clients, for example, give count 3 followed by three records.
            if (this.ClientList == null)
            {
                buf.PutInt(0);
                return;
            }
            buf.PutInt(this.ClientList.Count);
            foreach (ClientEntity client in this.ClientList)
            {
                this.PutClientEntity(client, buf);
            }
        }

        /// <summary>
        /// 回复单体信息
        /// </summary>
        /// <param name="buf"></param>
        private void PutResponseSingle(ByteBuffer buf)
        {
            // Writes only the first client, with no count. The list must be non-null and hold at
            // least one entry, or the indexer throws.
            this.PutClientEntity(this.ClientList[0], buf);
        }

        /// <summary>
        /// 装置客户端信息
        /// </summary>
        /// <param name="client"></param>
        /// <param name="buf"></param>
        private void PutClientEntity(ClientEntity client, ByteBuffer buf)
        {
            // The status byte sits between the client type and the login name; moving any of these
            // lines changes the byte layout for every reader.
            this.PutString(client.ClientId, buf);
            this.PutString(client.ClientIp, buf);
            this.PutString(client.ClientType, buf);
            buf.Put((byte)client.ClientStatus);
            this.PutString(client.LoginName, buf);
            this.PutString(client.LoginDate, buf);
            this.PutString(client.Provinces, buf);
            this.PutString(client.AppName, buf);
        }
    }



}
