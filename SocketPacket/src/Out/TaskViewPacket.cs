using System;
using System.Collections.Generic;
using SocketEntity;
using SocketUtils;

namespace SocketPacket.Out
{
    //任务视图请求包
    public class TaskViewPacket : BasicOutPacket
    {

        /// <summary>
        /// A request adds nothing past the type byte.
        /// </summary>
        public TaskViewPacket(UserEntity user) : base(Command.TaskView, true, user)
        {
        }

        public TaskViewPacket(int seq, UserEntity user) : base(Command.TaskView, seq, true, user)
        {
        }

        public List<TaskEntity> TaskList { get; set; }


        /// <summary>
        /// Body begins with the packet type byte, so the encrypted body is never empty.
        /// </summary>
        protected override byte[] PutBody()
        {
            var bodyBuf = new ByteBuffer();
            bodyBuf.Put((byte)PacketType);
            switch (PacketType)
            {
                case PacketType.Request:
                    PutRequest(bodyBuf);
                    break;
                case PacketType.Response:
                    PutResponse(bodyBuf);
                    break;
            }
            return bodyBuf.ToByteArray();
        }



        private void PutRequest(ByteBuffer buf)
        {
        }



        private void PutResponse(ByteBuffer buf)
        {
            // A null or empty list both write count 0.
            bool isOk = TaskList != null && TaskList.Count > 0;
            if (!isOk)
            {
                buf.PutInt(0);
                return;
            }
            buf.PutInt(TaskList.Count);
            foreach (TaskEntity task in TaskList)
            {
                PutTask(task, buf);
            }
        }



        /// <summary>
        /// Entry layout: id, owner (each length-prefixed), 4-byte progress, status byte.
        /// </summary>
        private void PutTask(TaskEntity task, ByteBuffer buf)
        {
            var id = SocketUtil.GetByteArray(task.Id);
            buf.PutInt(id.Length);
            buf.Put(id);

            var taskBelong = SocketUtil.GetByteArray(task.TaskBelong);
            buf.PutInt(taskBelong.Length);
            buf.Put(taskBelong);

            buf.PutInt(task.CurrentProgress);

            buf.Put((byte)task.TaskStatus);
        }

    }
}
