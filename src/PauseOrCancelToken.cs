using System.Threading;
using System.Threading.Tasks;

namespace MsWPF
{
    /// <summary>
    /// Pauses, resumes and cancels a run. Workers hold a PauseOrCancelToken from Token and check it
    /// between steps.
    /// </summary>
    public class PauseOrCancelTokenSource
    {
        private readonly CancellationTokenSource cancelSource = new CancellationTokenSource();

        // Set while paused; workers await its task until Resume completes it.
        private TaskCompletionSource<bool> pauseSource;

        public PauseOrCancelToken Token => new PauseOrCancelToken(this);

        public bool IsPaused()
        {
            return Volatile.Read(ref pauseSource) != null;
        }

        public void Pause()
        {
            Interlocked.CompareExchange(ref pauseSource, new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously), null);
        }

        public void Resume()
        {
            Interlocked.Exchange(ref pauseSource, null)?.TrySetResult(true);
        }

        public void Cancel()
        {
            cancelSource.Cancel();
        }

        internal Task WhenResumed()
        {
            return Volatile.Read(ref pauseSource)?.Task ?? Task.FromResult(true);
        }

        internal CancellationToken CancellationToken => cancelSource.Token;
    }

    public struct PauseOrCancelToken
    {
        private readonly PauseOrCancelTokenSource source;

        public PauseOrCancelToken(PauseOrCancelTokenSource source)
        {
            this.source = source;
        }

        /// <summary>
        /// Completes at once while running; while paused, completes on Resume.
        /// </summary>
        public Task PauseIfRequested()
        {
            return source.WhenResumed();
        }

        /// <summary>
        /// Throws OperationCanceledException once the source is cancelled.
        /// </summary>
        public void CancelIfRequested()
        {
            source.CancellationToken.ThrowIfCancellationRequested();
        }
    }
}
