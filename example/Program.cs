using System;
using System.Threading;
using System.Xml.Serialization;
using Case03_5;
using Case03_5.Service;
using cn.com.evbetra.Api;
using SocketEntity;
using SocketPacket.In;
using SocketPacket.Out;
using SocketTask;
using SocketTask.Event;

namespace Example
{
    /// <summary>
    /// Uses each part as a caller would: this machine's adapters, a login touch framed and read
    /// back, a background job, and a web-service reply.
    /// </summary>
    class Program
    {
        class CountTask : BasicTask
        {
            public CountTask() : base("count", "to=100") { }

            public override void SyncTask()
            {
                for (int progress = 25; progress <= 100; progress += 25)
                {
                    OnTaskProgressCallback(new TaskProgressEventArgs(TaskId, progress));
                }
            }
        }

        static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.WriteLine("Usage: mono Example.exe <user name>");
                return 1;
            }

            MacAddr macAddr = new MacAddr();
            Console.WriteLine("MAC address: " + macAddr.GetMacAddress());
            foreach (string adapter in macAddr.GetMacAddressList())
            {
                Console.WriteLine(adapter);
            }

            UserEntity user = new UserEntity { UserName = args[0] };
            ByteBuffer buf = new ByteBuffer();
            new LoginTouchPacket(user) { PacketType = PacketType.Request }.PutFill(buf);
            // Cut the frame: header, sequence, command, body length, body, tail.
            ByteBuffer frame = new ByteBuffer(buf.ToByteArray());
            frame.Get();
            int sequence = frame.GetInt();
            byte[] command = frame.GetByteArray(2);
            byte[] body = frame.GetByteArray(frame.GetInt());
            frame.Get();
            LoginTouchReplyPacket touch = new LoginTouchReplyPacket(sequence, body, user);
            Console.WriteLine("Command 0x{0:X4}, sequence {1}, user {2} ({3})", command[0] << 8 | command[1], touch.Sequence, touch.Username, touch.PacketState);

            CountTask task = new CountTask();
            ManualResetEvent ended = new ManualResetEvent(false);
            task.TaskProgressCallback += (sender, e) => Console.WriteLine("Task {0}: {1}%", e.TaskId, e.Progress);
            task.TaskError += (sender, e) => { Console.WriteLine("Task {0} failed", e.TaskId); ended.Set(); };
            task.TaskCompleted += (sender, e) => { Console.WriteLine("Task {0} completed", e.TaskId); ended.Set(); };
            task.ExecTask();
            ended.WaitOne();

            new XmlSerializer(typeof(RegisterResult)).Serialize(Console.Out, new RegisterResult { Ret = 0, Encode = "utf-8", Msg = "registered" });
            Console.WriteLine();
            return 0;
        }
    }
}
