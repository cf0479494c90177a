namespace SocketEntity
{
    /// <summary>
    /// A method call sent to a client: where it is, its parameter and its execution status.
    /// </summary>
    public class MethodEntity
    {
        public string AssemblyName { get; set; }
        public string TypeName { get; set; }
        public string MethodName { get; set; }
        public string Controller { get; set; }
        public string Operator { get; set; }
        public string MethodId { get; set; }
        public MethodState MethodState { get; set; }
        public ParamentEntity Parament { get; set; }
        public ExecuteStatusEntity ExecuteStatus { get; set; }
    }

    /// <summary>
    /// 方法参数
    /// </summary>
    public class ParamentEntity
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public MethodParamentType ParamentType { get; set; }
    }

    /// <summary>
    /// 执行状态
    /// </summary>
    public class ExecuteStatusEntity
    {
        public ExecState ExecState { get; set; }
        public VerifyType VerifyType { get; set; }
        public byte[] Message { get; set; }
    }
}
