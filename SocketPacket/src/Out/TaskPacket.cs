using System;
using SocketEntity;
using SocketUtils;

namespace SocketPacket.Out
{
    //任务包
    public class TaskPacket : BasicOutPacket
    {

        public TaskPacket(UserEntity user) : base(Command.Task, true, user)
        {
        }

        public TaskPacket(int seq,UserEntity user) : base(Command.Task, seq, true, user)
        {
        }


        public TaskCommand TaskCommand { get; set; }
        public TaskCallbackCommand CallbackCommand { get; set; }
        public TaskEntity TaskEntity { get; set; }
        public UserType PacketSender { get; set; }


        /// <summary>
        /// Every task body opens with type, task command, sender type, then the shared task header,
        /// whatever the packet type.
        /// </summary>
        protected override byte[] PutBody()
        {
            var bodyBuf = new ByteBuffer();
            bodyBuf.Put((byte)PacketType);
            bodyBuf.Put((byte)TaskCommand);
            bodyBuf.Put((byte)PacketSender);
            PutTaskHeader(bodyBuf);
            switch (PacketType)
            {
                case PacketType.Request:
                    GetRequestBody(bodyBuf);
                    break;
                case PacketType.Response:
                    GetResponseBody(bodyBuf);
                    break;
            }
            return bodyBuf.ToByteArray();
        }

        /// <summary>
        /// TaskEntity must be set before sending; Id and TaskBelong are written with no null check,
        /// unlike Controller and Operator.
        /// </summary>
        private void PutTaskHeader(ByteBuffer buf)
        {
            var id = SocketUtil.GetByteArray(TaskEntity.Id);
            buf.PutInt(id.Length);
            buf.Put(id);


            // An empty or null controller writes length 0, so the reader sees an empty value
            // either way.
            if (string.IsNullOrEmpty(TaskEntity.Controller))
            {
                buf.PutInt(0);
            }
            else
            {
                var controller = SocketUtil.GetByteArray(TaskEntity.Controller);
                buf.PutInt(controller.Length);
                buf.Put(controller);
            }

            // The same zero-length rule as the controller.
            if (string.IsNullOrEmpty(TaskEntity.Operator))
            {
                buf.PutInt(0);
            }
            else
            {
                var @operator = SocketUtil.GetByteArray(TaskEntity.Operator);
                buf.PutInt(@operator.Length);
                buf.Put(@operator);
            }


            // Status comes between operator and owner; the reader depends on this order.
            buf.Put((byte)TaskEntity.TaskStatus);

            var taskBelong = SocketUtil.GetByteArray(TaskEntity.TaskBelong);
            buf.PutInt(taskBelong.Length);
            buf.Put(taskBelong);

        }

        private void GetRequestBody(ByteBuffer buf)
        {
            switch (TaskCommand)
            {
                case TaskCommand.Instruction:
                    GetRequestInstructionBody(buf);
                    break;
                case TaskCommand.Execute:
                    GetRequestExecuteBody(buf);
                    break;
                case TaskCommand.Progress:
                    GetRequestProgressBody(buf);
                    break;
                case TaskCommand.Callback:
                    GetRequestCallbackBody(buf);
                    break;
            }
        }

        /// <summary>
        /// Parameters go as text, while Execute sends raw ParamBytes.
        /// </summary>
        private void GetRequestInstructionBody(ByteBuffer buf)
        {
            if (string.IsNullOrEmpty(TaskEntity.TaskParaments))
            {
                buf.PutInt(0);
            }
            else
            {
                var tasks = SocketUtil.GetByteArray(TaskEntity.TaskParaments);
                buf.PutInt(tasks.Length);
                buf.Put(tasks);
            }
        }

        /// <summary>
        /// Null or empty parameters both write length 0.
        /// </summary>
        private void GetRequestExecuteBody(ByteBuffer buf)
        {
            if (TaskEntity.ParamBytes == null || TaskEntity.ParamBytes.Length == 0)
            {
                buf.PutInt(0);
                return;
            }
            buf.PutInt(TaskEntity.ParamBytes.Length);
            buf.Put(TaskEntity.ParamBytes);
        }

        private void GetRequestProgressBody(ByteBuffer buf)
        {
            buf.PutInt(TaskEntity.CurrentProgress);
        }

        /// <summary>
        /// The callback command byte is written first so the reader knows which layout follows;
        /// other callback commands write only that byte.
        /// </summary>
        private void GetRequestCallbackBody(ByteBuffer buf)
        {
            buf.Put((byte)CallbackCommand);
            switch (CallbackCommand)
            {
                // Process callbacks carry a type byte and length-prefixed bytes; TaskCallback
                // and its bytes must be set.
                case TaskCallbackCommand.Process:
                    buf.Put((byte)TaskEntity.TaskCallback.CallbackType);
                    buf.PutInt(TaskEntity.TaskCallback.CallbackBytes.Length);
                    buf.Put(TaskEntity.TaskCallback.CallbackBytes);
                    break;
                // Result callbacks carry only the length-prefixed result.
                case TaskCallbackCommand.Result:
                    buf.PutInt(TaskEntity.TaskCallback.CallbackResult.Length);
                    buf.Put(TaskEntity.TaskCallback.CallbackResult);
                    break;
            }
        }


        /// <summary>
        /// Response bodies stop after the task header.
        /// </summary>
        private void GetResponseBody(ByteBuffer buf)
        {
            switch (TaskCommand)
            {
                case TaskCommand.Instruction:
                    GetResponseInstructionBody(buf);
                    break;
                case TaskCommand.Execute:
                    GetResponseExecuteBody(buf);
                    break;
                case TaskCommand.Progress:
                    GetResponseProgressBody(buf);
                    break;
                case TaskCommand.Callback:
                    GetResponseCallbackBody(buf);
                    break;
            }
        }

        private void GetResponseInstructionBody(ByteBuffer buf)
        {
        }

        private void GetResponseExecuteBody(ByteBuffer buf)
        {
        }

        private void GetResponseProgressBody(ByteBuffer buf)
        {
        }

        private void GetResponseCallbackBody(ByteBuffer buf)
        {

        }
    }
}
