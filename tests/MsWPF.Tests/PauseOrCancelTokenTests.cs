/*
 * Checks PauseOrCancelTokenSource the way the extraction loops use it. A paused token's wait stays
 * open until Resume. Cancel makes CancelIfRequested throw. A paused worker is stopped by Resume
 * followed by Cancel. The Wait bound turns a hang into a failure.
 */
using System;
using System.Threading.Tasks;
using MsWPF;
using Xunit;

namespace MsWPF.Tests
{
    public class PauseOrCancelTokenTests
    {
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(5);

        [Fact]
        public async Task PausedTokenHoldsUntilResume()
        {
            PauseOrCancelTokenSource cts = new PauseOrCancelTokenSource();
            cts.Pause();
            Task waiting = cts.Token.PauseIfRequested();
            // The delay only gives a wrongly completed wait time to show.
            await Task.Delay(50);
            Assert.False(waiting.IsCompleted);

            cts.Resume();
            await waiting.WaitAsync(Wait);
            Assert.False(cts.IsPaused());
        }

        [Fact]
        public void CancelMakesCancelIfRequestedThrow()
        {
            PauseOrCancelTokenSource cts = new PauseOrCancelTokenSource();
            // Before Cancel this must return without throwing.
            cts.Token.CancelIfRequested();

            cts.Cancel();
            Assert.Throws<OperationCanceledException>(() => cts.Token.CancelIfRequested());
        }

        [Fact]
        public async Task StopOnPausedRunReleasesWorkerWhichThenThrows()
        {
            PauseOrCancelTokenSource cts = new PauseOrCancelTokenSource();
            PauseOrCancelToken ct = cts.Token;
            cts.Pause();
            // Like the extraction loops, the worker checks the token before every step.
            Task worker = Task.Run(async () =>
            {
                while (true)
                {
                    await ct.PauseIfRequested();
                    ct.CancelIfRequested();
                    await Task.Delay(1);
                }
            });
            await Task.Delay(50);
            Assert.False(worker.IsCompleted);

            // As the stop button does: a paused token is resumed, then cancelled.
            cts.Resume();
            // Resume comes first because WhenResumed ignores cancellation, so Cancel alone would
            // leave the worker awaiting forever.
            cts.Cancel();
            // ThrowsAnyAsync also accepts TaskCanceledException, which awaiting a cancelled task
            // can raise.
            await Assert.ThrowsAnyAsync<OperationCanceledException>(() => worker.WaitAsync(Wait));
        }
    }
}
