/*
 * Calls a view's TimeIsUp repeatedly on a fixed period, using a cancellable timer built from
 * Task.Delay. ChatIconScheduler keeps one CoopTimer in its field: starting or resetting cancels
 * the previous timer before creating a new one, and Stop cancels it and drops the view. CoopTimer
 * waits the due time, then loops, firing the callback on the thread pool and waiting the period
 * between firings until it is cancelled or StopIt is set.
 */
using System;
using System.Threading.Tasks;
namespace ZalraLin.RenlaRia.Shared.Common.Models
{
    public class ChatIconScheduler 
    {
        /// <summary>
        /// Current timer; null before the first start and after Stop.
        /// </summary>
        CoopTimer timer;

        IChatIconView view;
        /// <summary>
        /// Delay from the last StartTimer call, reused by ResetTime as both first wait and period.
        /// </summary>
        int firstDealy;

        public ChatIconScheduler(IChatIconView view)
        {
            this.view = view;
        }

        /// <summary>
        /// Setta il dealy
        /// </summary>
        public void StartTimer(int delay)
        {
            var timeExecution = DateTime.Now.Second;
            firstDealy = delay;
            // Cancels the old timer so its loop exits at its next check instead of running beside
            // the new one.
            if (timer != null)
            {
                timer.Cancel();
                timer = null;
            }

            timer = new CoopTimer(
            new TimerCallback((object state) =>
            {
                view?.TimeIsUp();
                var time = DateTime.Now.Second;

            }), this, delay, delay);
        }

        /// <summary>
        /// resetta il timer
        /// </summary>
        public void ResetTime(IChatIconView view)
        {           

            if (timer != null)
            {                
                timer.Cancel();
            }
            timer = null;
           

            this.view = view;
                     
            StartTimer(firstDealy);
            
        }

        /// <summary>
        /// Acts only when a timer exists, so Stop before any start leaves the view set.
        /// </summary>
        public void Stop()
        {
            if (timer != null)
            {
                // Sets StopIt as well as cancelling, since the loop checks both before each
                // firing.
                timer.StopIt = true;
                timer.Cancel();
                timer.Dispose();                
                timer = null;

                view = null;
            }
        }

    }

    /// <summary>
    /// Periodic timer built on CancellationTokenSource: its own token cancels the first delay, and
    /// the loop polls IsCancellationRequested.
    /// </summary>
    internal sealed class CoopTimer : System.Threading.CancellationTokenSource, IDisposable
    {

        int period;
        public bool StopIt { get; set; }
        // create instance
        public CoopTimer(TimerCallback callback, object state, int dueTime, int period)
        {
            this.period = period;
            // OnlyOnRanToCompletion means that cancelling during the first delay skips the loop
            // entirely, so the callback never fires.
            System.Threading.Tasks.Task.Delay(dueTime, Token).ContinueWith(
                async (Task t, object s) =>
                    {
                        var tuple = (Tuple<TimerCallback, object>)s;

                        while (true)
                        {
                            
                            if (IsCancellationRequested || StopIt) break;
                            //callback
                            var t2 = Task.Run(() => tuple.Item1(tuple.Item2));
                            // This delay takes no token, so a cancelled loop still finishes its
                            // current wait before exiting.
                            await Task.Delay(period);
                        }
                    }, Tuple.Create(callback, state),
                System.Threading.CancellationToken.None,
                TaskContinuationOptions.ExecuteSynchronously | TaskContinuationOptions.OnlyOnRanToCompletion,
                TaskScheduler.Default);



        }

        /// <summary>
        /// Disposing cancels the token, which ends the loop at its next check.
        /// </summary>
        public void Dispose()
        {
            Cancel();
        }
    }
}
