/*
 * Calls TimeIsUp on a view again and again at a fixed interval, using a CoopTimer. StartTimer
 * records the delay. ResetTime cancels the current timer, swaps in a new view and restarts with
 * that recorded delay. Stop cancels the timer and drops the view, so later ticks find no view to
 * call.
 */
namespace ZalraLin.RenlaRia.Common.Models
{
    public class ChatIconScheduler
    {
        private CoopTimer timer;

        private IChatIconView view;

        private int firstDealy = 0;

        public ChatIconScheduler(IChatIconView view)
        {
            this.view = view;
        }

        public void StartTimer(int delay)
        {
            // Kept so that ResetTime can restart with the same interval.
            this.firstDealy = delay;
            if (timer != null)
            {
                timer = null;
            }
            // The delay serves as both the first wait and the period, so with 500 the view is
            // called at about 500, 1000 and 1500 ms. The null-conditional call skips ticks after
            // the view is cleared.
            timer = new CoopTimer((state) => {
                this.view?.TimeIsUp();
                }, this, delay, delay);
        }

        public void ResetTime(IChatIconView view)
        {
            if (timer != null)
            {
                timer.Cancel();
            }
            timer = null;
            this.view = view;
            // Uses the delay from the last StartTimer call, or 0 if StartTimer was never called.
            StartTimer(firstDealy);
        }

        public void Stop()
        {
            // Does nothing when no timer is running, and in that case the view is kept.
            if (timer != null)
            {
                timer.StopIt = true;
                timer.Cancel();
                timer.Dispose();
                timer = null;
                view = null;
            }
        }
    }
}
