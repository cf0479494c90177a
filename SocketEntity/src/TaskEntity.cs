namespace SocketEntity
{
    /// <summary>
    /// A task sent to an operator, with its progress and callback.
    /// </summary>
    public class TaskEntity
    {
        public string Id { get; set; }
        public string Controller { get; set; }
        public string Operator { get; set; }
        public string TaskBelong { get; set; }
        public string TaskParaments { get; set; }
        public TaskStatus TaskStatus { get; set; }
        public int CurrentProgress { get; set; }
        public byte[] ParamBytes { get; set; }
        public TaskCallbackEntity TaskCallback { get; set; }
    }
}
