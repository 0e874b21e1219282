/*
 * Declares a chat icon view with a TimeIsUp callback, plus an internal TimerCallback delegate that
 * takes a state object.
 */
using System.Threading;

namespace ZalraLin.RenlaRia.Common.Models
{
    public interface IChatIconView
    {
        void TimeIsUp();
    }

    internal delegate void TimerCallback(object state);
}
