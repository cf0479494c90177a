using System.Security.Cryptography;

namespace SocketEntity
{
    /// <summary>
    /// A socket user: who it is, and the dates, keys and tokens of its login steps.
    /// </summary>
    public class UserEntity
    {
        public string UserName { get; set; }
        public string NickName { get; set; }
        /// <summary>
        /// The inner password block's key is derived from it.
        /// </summary>
        public string Password { get; set; }
        public UserType UserType { get; set; }
        public UserStatus UserStatus { get; set; }
        public VerifyUser VerifyUser { get; set; }

        /// <summary>
        /// 8 bytes
        /// </summary>
        public byte[] LoginDate { get; set; }
        /// <summary>
        /// 4 bytes
        /// </summary>
        public byte[] LoginIp { get; set; }

        /// <summary>
        /// 16-byte keys, one for each login step and one for the session.
        /// </summary>
        public byte[] PwdKey { get; set; }
        public byte[] ServerSessionKey { get; set; }
        public byte[] ServerVerifyUserKey { get; set; }
        public byte[] ServerVerifyUserKey2 { get; set; }
        public byte[] ServerVerifyTokenKey { get; set; }
        public byte[] ServerVerifyTokenKey2 { get; set; }
        public byte[] ServerVerifyTokenKey3 { get; set; }

        public byte[] ServerTouchToken { get; set; }
        public byte[] ServerRequestToken { get; set; }
        public byte[] ServerVerifyUserToken { get; set; }
        public byte[] ServerVerifyUserToken2 { get; set; }
        public byte[] ServerVerifyUserToken3 { get; set; }
        public byte[] ServerVerifyTokenToken { get; set; }
        public byte[] ServerVerifyTokenToken2 { get; set; }
        public byte[] ServerVerifyTokenToken3 { get; set; }
        public byte[] ClientRequestToken { get; set; }
        public byte[] ClientRequestKey { get; set; }
        public byte[] ClientRequestReserveKey { get; set; }

        public byte[] GetUserBytes()
        {
            return SocketUtil.GetByteArray(UserName);
        }

        /// <summary>
        /// The 16-byte key of the inner password block: the MD5 of the password.
        /// </summary>
        public byte[] GetPwdDecryptKey()
        {
            using (MD5 md5 = MD5.Create())
            {
                return md5.ComputeHash(SocketUtil.GetByteArray(Password));
            }
        }
    }
}
