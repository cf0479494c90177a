/*
 * Defines what a task exposes: start, pause and resume, taking a verification result, and four
 * events for verification, progress, completion and error. RunState lists the states BasicTask
 * moves between.
 */
using SocketTask.Event;
using SocketUtils;
using System;
namespace SocketTask
{
    public interface ITask
    {
        void ExecTask();
        void SuspendTask();
        void ContinueTask();
        void SetVerifyResult(byte[] verifyResult);

        event EventHandler<TaskVerifyEventArgs> TaskVerifyCallback;
        event EventHandler<TaskProgressEventArgs> TaskProgressCallback;
        event EventHandler<TaskEventArgs> TaskCompleted;
        event EventHandler<TaskEventArgs> TaskError;
    }
    public enum RunState
    {
        Running,
        Suspend,
        Stop
    }
}
