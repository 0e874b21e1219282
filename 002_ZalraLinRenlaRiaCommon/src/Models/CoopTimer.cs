/*
 * Implements a repeating timer as a CancellationTokenSource. It waits dueTime, then loops: it
 * starts the callback on the thread pool and waits period, until Cancel is called or StopIt is
 * set.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Common.Models
{
    sealed class CoopTimer : CancellationTokenSource, IDisposable
    {
        public CoopTimer(TimerCallback callback, object state, int dueTime, int period)
        {
            // OnlyOnRanToCompletion skips the loop entirely if cancellation happens during the
            // first wait.
            Task.Delay(dueTime, Token).ContinueWith(async (t, s) =>
            {
                var tuple = (Tuple<TimerCallback, object>)s;

                while (!IsCancellationRequested && !StopIt)
                {
                    // The callback is not awaited, so a slow callback can overlap the next tick.
                    Task.Run(() => tuple.Item1(tuple.Item2));

                    // This wait takes no token, so a cancel is noticed only after the current
                    // period ends.
                    await Task.Delay(period);
                }
            }, Tuple.Create(callback, state), CancellationToken.None, TaskContinuationOptions.ExecuteSynchronously | TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.Default);
        }

        public bool StopIt { get; set; } = false;

        public void Dispose()
        {
            this.Cancel();
        }
    }
}
