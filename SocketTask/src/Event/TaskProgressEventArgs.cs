/*
 * Carries the task id plus an integer progress value, fixed at construction, for
 * TaskProgressCallback.
 */
using System;

namespace SocketTask.Event
{
	public class TaskProgressEventArgs:TaskEventArgs
	{
		int _Progress;
		public TaskProgressEventArgs(string taskId,int progress) : base(taskId)
		{
			this.Progress = progress;
		}

		public int Progress { get => _Progress;private set => _Progress = value; }
	}
}
