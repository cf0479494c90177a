using SocketPacket;
using SocketPacket.In;
using SocketPacket.Out;

namespace SocketSystem.Tests
{
    public class LoginTests
    {
        static T Send<T>(BasicOutPacket packet, PacketType type, Func<int, byte[], T> reader) where T : BasicInPacket
        {
            packet.PacketType = type;
            Frame frame = Wire.Cut(packet);
            T read = reader(frame.Sequence, frame.Body);
            Assert.Equal(PacketState.Normal, read.PacketState);
            Assert.Equal(type, read.PacketType);
            Assert.Equal(packet.Sequence, read.Sequence);
            return read;
        }

        [Fact]
        public void TouchCarriesTheUserNameThenTheDateIpAndTouchToken()
        {
            var user = Wire.User();
            var request = Send(new LoginTouchPacket(user), PacketType.Request, (s, b) => new LoginTouchReplyPacket(s, b, user));
            Assert.Equal("alice", request.Username);
            Assert.Equal(GlobalConfig.FixedTouch, request.FixedTouch);

            var response = Send(new LoginTouchPacket(user), PacketType.Response, (s, b) => new LoginTouchReplyPacket(s, b, user));
            Assert.Equal(user.LoginDate, response.LoginDate);
            Assert.Equal(user.LoginIp, response.LoginIp);
            Assert.Equal(user.ServerTouchToken, response.ServerTouchToken);
        }

        [Fact]
        public void RequestTokenReadsItsClearBody()
        {
            var body = new ByteBuffer();
            body.Put((byte)PacketType.Request);
            body.PutInt(1);
            body.Put(0xA1);
            body.PutInt(2);
            body.Put(new byte[] { 0xB1, 0xB2 });
            var request = new LoginRequestTokenReplyPacket(5, body.ToByteArray(), Wire.User());
            Assert.Equal(new byte[] { 0xA1 }, request.ServerTouchToken);
            Assert.Equal(new byte[] { 0xB1, 0xB2 }, request.ClientRequestToken);

            body = new ByteBuffer();
            body.Put((byte)PacketType.Response);
            body.PutInt(1);
            body.Put(0xC1);
            var response = new LoginRequestTokenReplyPacket(5, body.ToByteArray(), Wire.User());
            Assert.Equal(new byte[] { 0xC1 }, response.ServerRequestToken);
            Assert.Null(response.ClientRequestToken);
        }

        [Fact]
        public void VerifyUserSendsThePasswordBlockAndReadsTheReply()
        {
            var user = Wire.User();
            var request = Send(new LoginVerifyUserPacket(user), PacketType.Request, (s, b) => new LoginVerifyUserReplyPacket(s, b, user));
            Assert.Equal(user.ServerRequestToken, request.ServerRequestToken);
            Assert.Equal("alice", request.Username);
            Assert.Equal(user.PwdKey, request.PasswordKey);
            Assert.Equal(UserType.Controller, request.UserType);
            Assert.Equal(user.LoginDate, request.LoginDate);
            Assert.Equal(user.LoginIp, request.LoginIp);
            Assert.Equal(user.ClientRequestReserveKey, request.ClientRequestKey2);
            Assert.Equal(user.ClientRequestKey, request.ClientRequestKey);
            Assert.Equal(user.ClientRequestToken, request.ClientRequestToken);

            var wrongPassword = Wire.User();
            wrongPassword.Password = "guess";
            var refused = new LoginVerifyUserReplyPacket(1, Wire.Cut(new LoginVerifyUserPacket(user) { PacketType = PacketType.Request }).Body, wrongPassword);
            Assert.Equal(PacketState.ParseError, refused.PacketState);

            user.VerifyUser = VerifyUser.Normal;
            var reply = Send(new LoginVerifyUserPacket(user), PacketType.Response, (s, b) => new LoginVerifyUserReplyPacket(s, b, user));
            Assert.Equal(VerifyUser.Normal, reply.VerifyUser);
            Assert.Equal(user.ServerVerifyUserToken, reply.VerifyUserToken);
            Assert.Equal(user.ServerVerifyUserToken2, reply.VerifyUserToken2);
            Assert.Equal(user.ServerVerifyUserToken3, reply.VerifyUserToken3);
            Assert.Equal(user.ServerVerifyUserKey, reply.VerifyUserKey);
            Assert.Equal(user.ServerVerifyUserKey2, reply.VerifyUserKey2);
        }

        [Fact]
        public void AFailedVerifyUserReplyStopsAfterItsCode()
        {
            var user = Wire.User();
            user.VerifyUser = VerifyUser.PasswordError;
            user.ServerVerifyUserToken = null;
            var reply = Send(new LoginVerifyUserPacket(user), PacketType.Response, (s, b) => new LoginVerifyUserReplyPacket(s, b, user));
            Assert.Equal(VerifyUser.PasswordError, reply.VerifyUser);
            Assert.Null(reply.VerifyUserToken);
        }

        [Fact]
        public void VerifyTokenGoesUnderTheVerifyUserKey()
        {
            var user = Wire.User();
            var request = Wire.Open(new LoginVerifyTokenPacket(user) { PacketType = PacketType.Request }, user.ServerVerifyUserKey);
            Assert.Equal((byte)PacketType.Request, request.Get());
            Assert.Equal(user.ServerVerifyUserToken3, Wire.Bytes(request));
            Assert.Equal(user.ServerRequestToken, Wire.Bytes(request));
            Assert.Equal(user.ServerVerifyUserToken, Wire.Bytes(request));
            Assert.Equal(user.LoginDate, request.GetByteArray(8));
            Assert.Equal(user.ServerVerifyUserToken2, Wire.Bytes(request));

            var response = Wire.Open(new LoginVerifyTokenPacket(user) { PacketType = PacketType.Response }, user.ServerVerifyUserKey);
            Assert.Equal((byte)PacketType.Response, response.Get());
            Assert.Equal(user.ServerVerifyTokenKey, response.GetByteArray(16));
            Assert.Equal(user.LoginDate, response.GetByteArray(8));
            Assert.Equal(user.LoginIp, response.GetByteArray(4));
            Assert.Equal(user.ServerVerifyTokenToken, Wire.Bytes(response));
            Assert.Equal(user.ServerVerifyTokenKey2, response.GetByteArray(16));
            Assert.Equal(user.ServerVerifyTokenToken2, Wire.Bytes(response));
            Assert.Equal(user.ServerVerifyTokenKey3, response.GetByteArray(16));
            Assert.Equal(user.LoginDate, response.GetByteArray(8));
            Assert.Equal(user.ServerVerifyTokenToken3, Wire.Bytes(response));
        }

        [Fact]
        public void RequestPersonalGoesUnderTheSecondVerifyUserKey()
        {
            var user = Wire.User();
            var request = Wire.Open(new LoginRequestPersonalPacket(user) { PacketType = PacketType.Request }, user.ServerVerifyUserKey2);
            Assert.Equal((byte)PacketType.Request, request.Get());
            Assert.Equal(user.ServerVerifyUserToken3, Wire.Bytes(request));
            Assert.Equal(user.ServerRequestToken, Wire.Bytes(request));
            Assert.Equal(user.ServerVerifyTokenToken2, Wire.Bytes(request));

            var response = Wire.Open(new LoginRequestPersonalPacket(user) { PacketType = PacketType.Response }, user.ServerVerifyUserKey2);
            Assert.Equal((byte)PacketType.Response, response.Get());
            Assert.Equal("Alice", Wire.String(response));
        }

        [Fact]
        public void RequestSessionCarriesTheTokensThenTheSessionKey()
        {
            var user = Wire.User();
            var request = Send(new LoginRequestSessionPacket(user), PacketType.Request, (s, b) => new LoginRequestSessionReplyPacket(s, b, user));
            Assert.Equal(user.ServerVerifyUserToken3, request.ServerVerifyUserToken3);
            Assert.Equal(user.LoginDate, request.LoginDate);
            Assert.Equal(user.LoginIp, request.LoginIp);
            Assert.Equal(user.ServerVerifyTokenToken, request.ServerVerifyTokenToken);
            Assert.Equal(UserStatus.STATUS_BUSY, request.UserStatus);
            Assert.Equal(user.ServerRequestToken, request.ServerRequestToken);

            var response = Send(new LoginRequestSessionPacket(user), PacketType.Response, (s, b) => new LoginRequestSessionReplyPacket(s, b, user));
            Assert.Equal(user.ServerSessionKey, response.SessionKey);
            Assert.Equal("alice", response.Username);
            Assert.Equal(user.LoginIp, response.LoginIp);
        }
    }
}
