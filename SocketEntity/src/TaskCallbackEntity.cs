namespace SocketEntity
{
    /// <summary>
    /// What a task sends back: callback bytes of a type, or its result.
    /// </summary>
    public class TaskCallbackEntity
    {
        public CallbackType CallbackType { get; set; }
        public byte[] CallbackBytes { get; set; }
        public byte[] CallbackResult { get; set; }
    }
}
