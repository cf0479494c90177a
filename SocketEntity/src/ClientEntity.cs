namespace SocketEntity
{
    /// <summary>
    /// A client program connected to the server.
    /// </summary>
    public class ClientEntity
    {
        public string ClientId { get; set; }
        public string ClientIp { get; set; }
        public string ClientType { get; set; }
        public UserStatus ClientStatus { get; set; }
        public string LoginName { get; set; }
        public string LoginDate { get; set; }
        public string Provinces { get; set; }
        public string AppName { get; set; }
    }
}
