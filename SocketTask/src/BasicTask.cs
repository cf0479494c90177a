/*
 * Base for a job whose subclass-supplied SyncTask runs off the caller's thread and reports through
 * events. ExecTask starts Task asynchronously; Task sets Running and runs SyncTask, turning any
 * exception into TaskError, and the completion callback then raises TaskCompleted unless the state
 * is already Stop. RunState and a shared AutoResetEvent link SuspendTask to ContinueTask.
 */
using System;
using System.Text;
using System.Threading;
using SocketTask.Event;
using SocketUtils;
namespace SocketTask
{
    public abstract class BasicTask : ITask
    {
        RunState _RunState;
        byte[] _VerifyResult;
        string _TaskId;
        string _ParamentsData;
        /// <summary>
        /// Starts unsignalled, so the WaitOne in SuspendTask blocks until ContinueTask calls Set.
        /// </summary>
        AutoResetEvent autoReset = new AutoResetEvent(false);
        public BasicTask(string taskId, string paramentsData)
        {
            this.TaskId = taskId;
            this.ParamentsData = paramentsData;
            // Starting in Stop means SuspendTask and ContinueTask do nothing until Task sets
            // Running.
            this.RunState = RunState.Stop;
        }
        public BasicTask(string taskId, byte[] paramentsBytes) : this(taskId, SocketUtil.GetString(paramentsBytes))
        {}

        public RunState RunState { get => _RunState; protected set => _RunState = value; }

        #region ITask成员
        /// <summary>
        /// Only acts while Running; it then blocks whichever thread called it until ContinueTask
        /// signals.
        /// </summary>
        public void SuspendTask()
        {
            if (this.RunState == RunState.Running){
                this.RunState = RunState.Suspend;
                this.autoReset.WaitOne();
            }
        }
        /// <summary>
        /// Only acts while Suspend; Running is set before Set, so the released waiter resumes as
        /// Running.
        /// </summary>
        public void ContinueTask()
        {
            if (this.RunState == RunState.Suspend){
                this.RunState = RunState.Running;
                this.autoReset.Set();
            }
        }
        public void SetVerifyResult(byte[] verifyResult)
        {
            VerifyResult = verifyResult;
        }
        public byte[] VerifyResult { get => _VerifyResult; protected set => _VerifyResult = value; }
        public string TaskId { get => _TaskId; protected set => _TaskId = value; }
        public string ParamentsData { get => _ParamentsData; protected set => _ParamentsData = value; }

        public event EventHandler<TaskVerifyEventArgs> TaskVerifyCallback;
        /// <summary>
        /// Each On method raises its event on the calling thread and skips it when no handler is
        /// attached.
        /// </summary>
        protected void OnTaskVerifyCallback(TaskVerifyEventArgs e)
        {
            if (TaskVerifyCallback != null){
                TaskVerifyCallback(this, e);
            }
        }
        public event EventHandler<TaskProgressEventArgs> TaskProgressCallback;
        protected void OnTaskProgressCallback(TaskProgressEventArgs e)
        {
            if (TaskProgressCallback != null){
                TaskProgressCallback(this, e);
            }
        }
        public event EventHandler<TaskEventArgs> TaskCompleted;
        protected void OnTaskCompleted(TaskEventArgs e)
        {
            this.RunState = RunState.Stop;
            if (TaskCompleted != null){
                TaskCompleted(this, e);
            }
        }
        public event EventHandler<TaskEventArgs> TaskError;
        protected void OnTaskError(TaskEventArgs e)
        {
            this.RunState = RunState.Stop;
            if (TaskError != null){
                TaskError(this, e);
            }
        }
        /// <summary>
        /// Returns at once; TaskCompletedCallback runs when Task ends, with the delegate passed as
        /// its state.
        /// </summary>
        public void ExecTask()
        {
            TaskHandler handle = new TaskHandler(Task);
            handle.BeginInvoke(new AsyncCallback(TaskCompletedCallback), handle);
        }
        private void TaskCompletedCallback(IAsyncResult ar)
        {
            // Task catches its own exceptions, so this callback also runs after the error path has
            // fired; that path has already set Stop, and a failed job is not reported as completed.
            if (ar.IsCompleted && this.RunState != RunState.Stop){
                this.OnTaskCompleted(new TaskEventArgs(TaskId));
            }
        }
        #endregion


        #region 任务处理使用的回调函数及同步函数
        private void Task()
        {
            try
            {
                this.RunState = RunState.Running;//开始任务
                this.SyncTask();//执行要进行的任何操作要求 
            }
            catch (Exception)
            {
                this.OnTaskError(new TaskEventArgs(this.TaskId));
            }
        }
        private delegate void TaskHandler();//要求函数没有参数，没有返回值
        /// <summary>
        /// Runs on the thread ExecTask starts; throwing from it ends the job through TaskError
        /// instead of TaskCompleted.
        /// </summary>
        public abstract void SyncTask();
        #endregion
    }
}
