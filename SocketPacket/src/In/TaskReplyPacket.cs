/*
 * Decodes incoming task packets (command Task) into a new TaskEntity and a few enum properties.
 * ParseBody reads three leading bytes: the packet type, the TaskCommand and the sending UserType.
 * It then reads a header that every packet carries: task id, controller, operator, a status byte
 * and the owner string. After the header it dispatches first on request or response and then on
 * TaskCommand, so the section read next depends on both bytes. Request sections carry instruction
 * text, raw execution parameters, a progress int, or a callback whose own command byte selects its
 * layout.
 */
using System;
using System.Text;
using SocketEntity;

namespace SocketPacket.In
{
    public class TaskReplyPacket:BasicInPacket
    {
        /// <summary>
        /// 初始化包
        /// </summary>
        /// <param name="seq"></param>
        /// <param name="body"></param>
        /// <param name="user"></param>
        public TaskReplyPacket(int seq, byte[] body, UserEntity user)
            : base(Command.Task, seq, body, user)
        {
        }

        #region Field And Parament

        /// <summary>
        /// 指令指令
        /// </summary>
        private TaskCommand taskCommand;
        /// <summary>
        /// 指令指令
        /// </summary>
        public TaskCommand TaskCommand
        {
            get { return this.taskCommand; }
            private set { this.taskCommand = value; }
        }

        /// <summary>
        /// 指令实体
        /// </summary>
        private TaskEntity taskEntity;
        /// <summary>
        /// 指令实体
        /// </summary>
        public TaskEntity TaskEntity
        {
            get { return this.taskEntity; }
            private set { this.taskEntity = value; }
        }

        /// <summary>
        /// 回调指令
        /// </summary>
        private TaskCallbackCommand callbackCommand;
        /// <summary>
        /// 回调指令
        /// </summary>
        public TaskCallbackCommand CallbackCommand
        {
            get { return this.callbackCommand; }
            private set { this.callbackCommand = value; }
        }

        /// <summary>
        /// 数据包的发送方
        /// </summary>
        private UserType packetSender;
        /// <summary>
        /// 数据包的发送方
        /// </summary>
        public UserType PacketSender
        {
            get { return this.packetSender; }
            private set { this.packetSender = value; }
        }
        #endregion

        /// <summary>
        /// 解析数据体
        /// </summary>
        /// <param name="buf"></param>
        protected override void ParseBody(ByteBuffer buf)
        {
            //指令实体
            this.TaskEntity = new TaskEntity();

            //获取消息类型（请求/答复）
            this.PacketType = (PacketType)buf.Get();

            //指令种类
            this.TaskCommand = (TaskCommand)buf.Get();

            //数据包的发送方
            this.PacketSender = (UserType)buf.Get();

            //解析任务体
            this.ParseTaskHeader(buf);

            // A type byte other than Request or Response ends parsing after the header, leaving
            // the command-specific fields at their defaults.
            switch (this.PacketType)
            {
                //请求包
                case PacketType.Request:
                    this.ParseRequest(buf);
                    break;
                //答复包
                case PacketType.Response:
                    this.ParseResponse(buf);
                    break;
            }
        }

        /// <summary>
        /// 解析任务信息体
        /// </summary>
        /// <param name="buf"></param>
        private void ParseTaskHeader(ByteBuffer buf)
        {
            //指令ID
            int guidCount = buf.GetInt();
            this.TaskEntity.Id = SocketUtil.GetString(buf.GetByteArray(guidCount));

            //控制器不为空
            int typeCount = buf.GetInt();
            // A zero length means the sender wrote no bytes, so the controller becomes
            // string.Empty and nothing more is consumed. For example, a zero here followed by
            // length 5 reads a 5-byte operator next.
            if (typeCount == 0)
            {
                this.TaskEntity.Controller = string.Empty;
            }
            else
            {
                this.TaskEntity.Controller = SocketUtil.GetString(buf.GetByteArray(typeCount));
            }

            //方法不为空
            typeCount = buf.GetInt();
            // The operator follows the same zero-length rule as the controller: string.Empty and
            // no bytes consumed.
            if (typeCount == 0)
            {
                this.TaskEntity.Operator = string.Empty;
            }
            else
            {
                this.TaskEntity.Operator = SocketUtil.GetString(buf.GetByteArray(typeCount));
            }

            //指令状态
            this.TaskEntity.TaskStatus = (TaskStatus)buf.Get();

            //任务所属
            int belongCount = buf.GetInt();
            // Unlike the controller and operator, the owner has no zero-length branch and always
            // passes its bytes to SocketUtil.GetString.
            this.TaskEntity.TaskBelong = SocketUtil.GetString(buf.GetByteArray(belongCount));
        }

        #region 2.2	请求包

        /// <summary>
        /// 解析请求体
        /// </summary>
        /// <param name="buf"></param>
        private void ParseRequest(ByteBuffer buf)
        {
            // Request sections depend on TaskCommand; an unknown command reads nothing after the
            // header.
            switch (this.TaskCommand)
            {
                //任务指令
                case TaskCommand.Instruction:
                    this.ParseRequestInstruction(buf);
                    break;
                //执行控制
                case TaskCommand.Execute:
                    this.ParseRequestExecute(buf);
                    break;
                //任务进度
                case TaskCommand.Progress:
                    this.ParseRequestProgress(buf);
                    break;
                //任务回调
                case TaskCommand.Callback:
                    this.ParseRequestCallback(buf);
                    break;
            }
        }

        /// <summary>
        /// 解析请求实例化指令
        /// </summary>
        /// <param name="buf"></param>
        private void ParseRequestInstruction(ByteBuffer buf)
        {
            int count = buf.GetInt();

            // When the count is zero or negative, no bytes are read and TaskParaments keeps
            // whatever value the new TaskEntity gave it.
            if (count > 0)
            {
                // Instruction parameters are decoded as text through SocketUtil.GetString.
                this.TaskEntity.TaskParaments = SocketUtil.GetString(buf.GetByteArray(count));
            }
        }

        /// <summary>
        /// 解析请求执行
        /// </summary>
        /// <param name="buf"></param>
        private void ParseRequestExecute(ByteBuffer buf)
        {
            int count = buf.GetInt();
            // ParamBytes are kept as raw bytes rather than text, and are set only for a nonzero
            // count.
            if (count != 0)
            {
                this.TaskEntity.ParamBytes = buf.GetByteArray(count);
            }
        }

        /// <summary>
        /// 解析请求进度
        /// </summary>
        /// <param name="buf"></param>
        private void ParseRequestProgress(ByteBuffer buf)
        {
            // Progress is a bare int with no length prefix.
            this.TaskEntity.CurrentProgress = buf.GetInt();
        }

        /// <summary>
        /// 解析回调回复
        /// </summary>
        /// <param name="buf"></param>
        private void ParseRequestCallback(ByteBuffer buf)
        {
            //设置回调实体
            this.TaskEntity.TaskCallback = new TaskCallbackEntity();

            // A new TaskCallbackEntity is attached before this byte is read, so TaskCallback is
            // non-null for every callback request, even when the command matches neither case.
            // Process reads a CallbackType byte and then length-prefixed bytes; Result reads only
            // length-prefixed bytes.
            this.CallbackCommand = (TaskCallbackCommand)buf.Get();

            int len = 0;
            switch (this.CallbackCommand)
            {
                //回调指令
                case TaskCallbackCommand.Process:
                    this.TaskEntity.TaskCallback.CallbackType = (CallbackType)buf.Get();
                    len = buf.GetInt();
                    // Process data goes to CallbackBytes and Result data to CallbackResult, so
                    // only one of the two is filled per packet.
                    this.TaskEntity.TaskCallback.CallbackBytes = buf.GetByteArray(len);
                    break;
                //回调执行结果
                case TaskCallbackCommand.Result:
                    len = buf.GetInt();
                    this.TaskEntity.TaskCallback.CallbackResult = buf.GetByteArray(len);
                    break;
            }
        }

        #endregion

        #region 2.3	响应包

        /// <summary>
        /// 解析响应体
        /// </summary>
        /// <param name="buf"></param>
        private void ParseResponse(ByteBuffer buf)
        {
            // Response dispatch mirrors the request dispatch, keyed by TaskCommand.
            switch (this.TaskCommand)
            {
                //任务指令
                case TaskCommand.Instruction:
                    this.ParseResponseInstruction(buf);
                    break;
                //执行控制
                case TaskCommand.Execute:
                    this.ParseResponseExecute(buf);
                    break;
                //任务进度
                case TaskCommand.Progress:
                    this.ParseResponseProgress(buf);
                    break;
                //任务回调
                case TaskCommand.Callback:
                    this.ParseResponseCallback(buf);
                    break;
            }
        }

        /// <summary>
        /// 解析响应装载指令
        /// </summary>
        /// <param name="buf"></param>
        private void ParseResponseInstruction(ByteBuffer buf)
        {

        }

        /// <summary>
        /// 解析响应执行
        /// </summary>
        /// <param name="buf"></param>
        private void ParseResponseExecute(ByteBuffer buf)
        {

        }

        /// <summary>
        /// 解析响应进度
        /// </summary>
        /// <param name="buf"></param>
        private void ParseResponseProgress(ByteBuffer buf)
        {
        }

        /// <summary>
        /// 解析响应回调
        /// </summary>
        /// <param name="buf"></param>
        private void ParseResponseCallback(ByteBuffer buf)
        {
        } 
        #endregion
    }
}
