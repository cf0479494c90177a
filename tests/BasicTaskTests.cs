using System.Collections.Generic;
using System.Threading;
using SocketTask;
using SocketTask.Event;

namespace SocketSystem.Tests
{
    public class BasicTaskTests
    {
        class Job : BasicTask
        {
            readonly Action<Job> work;
            public Job(Action<Job> work) : base("job-1", SocketUtil.GetByteArray("p=1")) { this.work = work; }
            public override void SyncTask() { work(this); }
            public void Progress(int value) { OnTaskProgressCallback(new TaskProgressEventArgs(TaskId, value)); }
            public void Verify(byte[] bytes) { OnTaskVerifyCallback(new TaskVerifyEventArgs(TaskId, bytes)); }
        }

        static TaskEventArgs WaitFor(Job job, Action<EventHandler<TaskEventArgs>> subscribe)
        {
            TaskEventArgs raised = null;
            var done = new ManualResetEventSlim();
            subscribe((sender, e) => { raised = e; done.Set(); });
            job.ExecTask();
            Assert.True(done.Wait(10000));
            return raised;
        }

        [Fact]
        public void ACompletedJobReportsItsId()
        {
            string seen = null;
            var job = new Job(j => seen = j.ParamentsData);
            Assert.Equal("job-1", WaitFor(job, h => job.TaskCompleted += h).TaskId);
            Assert.Equal("p=1", seen);
            Assert.Equal(RunState.Stop, job.RunState);
        }

        [Fact]
        public void AThrowingJobRaisesTaskError()
        {
            var job = new Job(j => throw new InvalidOperationException());
            var completed = new ManualResetEventSlim();
            job.TaskCompleted += (sender, e) => completed.Set();
            Assert.Equal("job-1", WaitFor(job, h => job.TaskError += h).TaskId);
            Assert.False(completed.Wait(500));
        }

        [Fact]
        public void ASuspendedJobWaitsUntilContinued()
        {
            var progressed = new ManualResetEventSlim();
            var job = new Job(j => { j.SuspendTask(); progressed.Set(); });
            var completed = new ManualResetEventSlim();
            job.TaskCompleted += (sender, e) => completed.Set();
            job.ExecTask();
            Assert.True(SpinWait.SpinUntil(() => job.RunState == RunState.Suspend, 10000));
            Assert.False(progressed.Wait(200));
            job.ContinueTask();
            Assert.True(completed.Wait(10000));
            Assert.True(progressed.IsSet);
        }

        [Fact]
        public void ProgressAndVerifyEventsReachTheListeners()
        {
            var progress = new List<int>();
            byte[] answer = null;
            var job = new Job(j => { j.Progress(50); j.Verify(new byte[] { 1 }); j.Progress(100); answer = j.VerifyResult; });
            job.TaskProgressCallback += (sender, e) => progress.Add(e.Progress);
            job.TaskVerifyCallback += (sender, e) => ((ITask)sender).SetVerifyResult(new[] { (byte)(e.VerifyBytes[0] + 1) });
            WaitFor(job, h => job.TaskCompleted += h);
            Assert.Equal(new[] { 50, 100 }, progress);
            Assert.Equal(new byte[] { 2 }, answer);
        }
    }
}
