/*
 * Event data naming, by its id, the task that raised an event.
 */
using System;
namespace SocketTask.Event
{
	public class TaskEventArgs : EventArgs
	{
		string _TaskId;
		public TaskEventArgs(string taskId)
		{
			this.TaskId = taskId;
		}
		public string TaskId { get => _TaskId; set => _TaskId = value; }
	}
}
