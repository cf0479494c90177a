/*
 * Carries the task id and verification bytes for TaskVerifyCallback; the constructor stores the
 * array itself, not a copy.
 */
namespace SocketTask.Event
{
	public class TaskVerifyEventArgs : TaskEventArgs
	{
		byte[] _VerifyBytes;
		public TaskVerifyEventArgs(string taskId, byte[] verifyBytes) : base(taskId)
		{
			this.VerifyBytes = verifyBytes;
		}
		public byte[] VerifyBytes { get => _VerifyBytes; private set => _VerifyBytes = value; }
	}
}
