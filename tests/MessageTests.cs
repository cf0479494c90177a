using System.Collections.Generic;
using System.IO;
using SocketPacket;
using SocketPacket.In;
using SocketPacket.Out;

namespace SocketSystem.Tests
{
    public class MessageTests
    {
        static readonly UserEntity User = Wire.User();

        static ByteBuffer Open(BasicOutPacket packet, PacketType type)
        {
            packet.PacketType = type;
            ByteBuffer body = Wire.Open(packet, User.ServerSessionKey);
            Assert.Equal((byte)type, body.Get());
            return body;
        }

        static UserReplyPacket SendUsers(PacketType type, UserCommand command)
        {
            var users = new List<UserEntity>
            {
                new UserEntity { UserName = "bob", UserType = UserType.Operator, UserStatus = UserStatus.STATUS_ONLINE },
                new UserEntity { UserName = "carol", UserType = UserType.Server, UserStatus = UserStatus.STATUS_AWAY }
            };
            var packet = new UserPacket(User) { PacketType = type, UserCommand = command, UserList = users };
            Frame frame = Wire.Cut(packet);
            var read = new UserReplyPacket(frame.Sequence, frame.Body, User);
            Assert.Equal(PacketState.Normal, read.PacketState);
            Assert.Equal(command, read.UserCommand);
            return read;
        }

        [Fact]
        public void UsersGoOutAsAllAndSingle()
        {
            Assert.Null(SendUsers(PacketType.Request, UserCommand.All).UserList);
            foreach (var read in new[] { SendUsers(PacketType.Request, UserCommand.Single), SendUsers(PacketType.Response, UserCommand.All) })
            {
                Assert.Equal(new[] { "bob", "carol" }, read.UserList.ConvertAll(u => u.UserName));
                Assert.Equal(UserType.Server, read.UserList[1].UserType);
                Assert.Equal(UserStatus.STATUS_AWAY, read.UserList[1].UserStatus);
            }
            Assert.Null(SendUsers(PacketType.Response, UserCommand.Single).UserList);
        }

        [Fact]
        public void AMessageCarriesSenderReceiverTypeAndData()
        {
            var packet = new MessagePacket(User) { UserType = UserType.Operator, Sender = "alice", Receiver = "bob", MsgType = 3, Data = new byte[] { 7, 8 } };
            ByteBuffer body = Open(packet, PacketType.Request);
            Assert.Equal((byte)UserType.Operator, body.Get());
            Assert.Equal("alice", Wire.String(body));
            Assert.Equal("bob", Wire.String(body));
            Assert.Equal(3, body.GetInt());
            Assert.Equal(new byte[] { 7, 8 }, Wire.Bytes(body));
        }

        static TaskReplyPacket SendTask(TaskCommand command, TaskEntity task, TaskCallbackCommand callback = TaskCallbackCommand.Process)
        {
            task.Id = "t1";
            task.TaskBelong = "alice";
            task.TaskStatus = TaskStatus.Executing;
            var packet = new TaskPacket(User) { PacketType = PacketType.Request, TaskCommand = command, CallbackCommand = callback, TaskEntity = task, PacketSender = UserType.Operator };
            Frame frame = Wire.Cut(packet);
            var read = new TaskReplyPacket(frame.Sequence, frame.Body, User);
            Assert.Equal(PacketState.Normal, read.PacketState);
            Assert.Equal(command, read.TaskCommand);
            Assert.Equal(UserType.Operator, read.PacketSender);
            Assert.Equal("t1", read.TaskEntity.Id);
            Assert.Equal("alice", read.TaskEntity.TaskBelong);
            Assert.Equal(TaskStatus.Executing, read.TaskEntity.TaskStatus);
            return read;
        }

        [Fact]
        public void TasksCarryTheirInstructionExecutionProgressAndCallbacks()
        {
            var instruction = SendTask(TaskCommand.Instruction, new TaskEntity { Controller = "Crawler", TaskParaments = "depth=2" }).TaskEntity;
            Assert.Equal("Crawler", instruction.Controller);
            Assert.Equal(string.Empty, instruction.Operator);
            Assert.Equal("depth=2", instruction.TaskParaments);

            Assert.Equal(new byte[] { 4, 5 }, SendTask(TaskCommand.Execute, new TaskEntity { ParamBytes = new byte[] { 4, 5 } }).TaskEntity.ParamBytes);
            Assert.Equal(42, SendTask(TaskCommand.Progress, new TaskEntity { CurrentProgress = 42 }).TaskEntity.CurrentProgress);

            var callback = new TaskCallbackEntity { CallbackType = CallbackType.Image, CallbackBytes = new byte[] { 1 }, CallbackResult = new byte[] { 2, 3 } };
            var process = SendTask(TaskCommand.Callback, new TaskEntity { TaskCallback = callback }, TaskCallbackCommand.Process);
            Assert.Equal(TaskCallbackCommand.Process, process.CallbackCommand);
            Assert.Equal(CallbackType.Image, process.TaskEntity.TaskCallback.CallbackType);
            Assert.Equal(new byte[] { 1 }, process.TaskEntity.TaskCallback.CallbackBytes);
            var report = SendTask(TaskCommand.Callback, new TaskEntity { TaskCallback = callback }, TaskCallbackCommand.Result);
            Assert.Equal(TaskCallbackCommand.Result, report.CallbackCommand);
            Assert.Equal(new byte[] { 2, 3 }, report.TaskEntity.TaskCallback.CallbackResult);
        }

        [Fact]
        public void ATaskViewListsEachTask()
        {
            var task = new TaskEntity { Id = "t1", TaskBelong = "alice", CurrentProgress = 60, TaskStatus = TaskStatus.Executed };
            ByteBuffer body = Open(new TaskViewPacket(User) { TaskList = new List<TaskEntity> { task } }, PacketType.Response);
            Assert.Equal(1, body.GetInt());
            Assert.Equal("t1", Wire.String(body));
            Assert.Equal("alice", Wire.String(body));
            Assert.Equal(60, body.GetInt());
            Assert.Equal((byte)TaskStatus.Executed, body.Get());

            Assert.Equal(0, Open(new TaskViewPacket(User), PacketType.Response).GetInt());
        }

        static ByteBuffer OpenMethod(MethodType type, MethodEntity method)
        {
            method.Controller = "ctl";
            method.Operator = "op";
            method.MethodId = "m1";
            ByteBuffer body = Wire.Open(new MethodPacket(User) { MethodType = type, MethodEntity = method }, User.ServerSessionKey);
            Assert.Equal((byte)type, body.Get());
            Assert.Equal("ctl", Wire.String(body));
            Assert.Equal("op", Wire.String(body));
            Assert.Equal("m1", Wire.String(body));
            return body;
        }

        [Fact]
        public void AMethodCarriesItsRequestResponseAndExecStatus()
        {
            var parament = new ParamentEntity { Name = "count", Value = "5", ParamentType = MethodParamentType.Int };
            ByteBuffer request = OpenMethod(MethodType.Request, new MethodEntity { AssemblyName = "Lib", TypeName = "Lib.Jobs", MethodName = "Run", Parament = parament });
            Assert.Equal("Lib", Wire.String(request));
            Assert.Equal("Lib.Jobs", Wire.String(request));
            Assert.Equal("Run", Wire.String(request));
            Assert.Equal((byte)MethodParamentType.Int, request.Get());
            Assert.Equal("count", Wire.String(request));
            Assert.Equal("5", Wire.String(request));

            Assert.Equal((byte)MethodState.Complete, OpenMethod(MethodType.Response, new MethodEntity { MethodState = MethodState.Complete }).Get());

            var status = new ExecuteStatusEntity { ExecState = ExecState.Verify, VerifyType = VerifyType.Image, Message = new byte[] { 9 } };
            ByteBuffer exec = OpenMethod(MethodType.Exec, new MethodEntity { ExecuteStatus = status });
            Assert.Equal((byte)ExecState.Verify, exec.Get());
            Assert.Equal((byte)VerifyType.Image, exec.Get());
            Assert.Equal(new byte[] { 9 }, Wire.Bytes(exec));
        }

        static ByteBuffer OpenFile(FilePacket packet, FileEntity file)
        {
            packet.File = file;
            ByteBuffer body = Wire.Open(packet, User.ServerSessionKey);
            Assert.Equal((byte)packet.FileCommand, body.Get());
            if (file == null) return body;
            Assert.Equal("f1", Wire.String(body));
            Assert.Equal(file.FileDirectory ?? string.Empty, Wire.String(body));
            Assert.Equal("abc", Wire.String(body));
            return body;
        }

        [Fact]
        public void AFileGoesUpAndDownInParts()
        {
            string directory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(directory);
            var content = new byte[FileEntity.PartSize + 3];
            new Random(1).NextBytes(content);
            File.WriteAllBytes(Path.Combine(directory, "a.bin"), content);
            try
            {
                var file = new FileEntity { FileId = "f1", FileMd5Hash = "abc", FileName = "a.bin", FileType = "bin", Index = 1, FileState = FileState.Different };
                ByteBuffer upload = OpenFile(new FilePacket(User) { FileCommand = FileCommand.Upload }, file);
                Assert.Equal("a.bin", Wire.String(upload));
                Assert.Equal("bin", Wire.String(upload));

                Assert.Equal(1, OpenFile(new FilePacket(User) { FileCommand = FileCommand.File }, file).GetInt());

                ByteBuffer state = OpenFile(new FilePacket(User) { FileCommand = FileCommand.Response, FileResponseType = FileResponseType.Request }, file);
                Assert.Equal((byte)FileResponseType.Request, state.Get());
                Assert.Equal((byte)FileState.Different, state.Get());

                file.FileDirectory = directory;
                ByteBuffer data = OpenFile(new FilePacket(User) { FileCommand = FileCommand.Response, FileResponseType = FileResponseType.Body }, file);
                Assert.Equal((byte)FileResponseType.Body, data.Get());
                Assert.Equal(new[] { content[FileEntity.PartSize], content[FileEntity.PartSize + 1], content[FileEntity.PartSize + 2] }, Wire.Bytes(data));

                file.FileName = "missing.bin";
                ByteBuffer missing = OpenFile(new FilePacket(User) { FileCommand = FileCommand.Response, FileResponseType = FileResponseType.Body }, file);
                missing.Get();
                Assert.Equal(0, missing.GetInt());

                Assert.Equal("/srv/files", Wire.String(OpenFile(new FilePacket(User) { FileCommand = FileCommand.Down, Directory = "/srv/files" }, null)));
            }
            finally
            {
                Directory.Delete(directory, true);
            }
        }

        static ClientEntity Client(string id)
        {
            return new ClientEntity { ClientId = id, ClientIp = "127.0.0.1", ClientType = "pc", ClientStatus = UserStatus.STATUS_ONLINE, LoginName = "alice", LoginDate = "2026-12-13", AppName = "app" };
        }

        [Fact]
        public void ClientsGoOutWithTheirCommandAndList()
        {
            var clients = new List<ClientEntity> { Client("c1"), Client("c2") };
            ByteBuffer body = Open(new ClientPacket(User) { ClientCommand = ClientCommand.All, ClientList = clients }, PacketType.Response);
            Assert.Equal((byte)ClientCommand.All, body.Get());
            Assert.Equal(2, body.GetInt());
            foreach (string id in new[] { "c1", "c2" })
            {
                Assert.Equal(id, Wire.String(body));
                Assert.Equal("127.0.0.1", Wire.String(body));
                Assert.Equal("pc", Wire.String(body));
                Assert.Equal((byte)UserStatus.STATUS_ONLINE, body.Get());
                Assert.Equal("alice", Wire.String(body));
                Assert.Equal("2026-12-13", Wire.String(body));
                Assert.Equal(string.Empty, Wire.String(body));
                Assert.Equal("app", Wire.String(body));
            }
            Assert.Throws<ArgumentException>(() => body.Get());

            ByteBuffer request = Open(new ClientPacket(User) { ClientCommand = ClientCommand.All, ClientList = clients }, PacketType.Request);
            Assert.Equal((byte)ClientCommand.All, request.Get());
            Assert.Throws<ArgumentException>(() => request.Get());
        }
    }
}
