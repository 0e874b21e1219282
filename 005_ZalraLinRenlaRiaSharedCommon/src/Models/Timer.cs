/*
 * Internal delegate for callbacks that receive one object state argument.
 */
namespace ZalraLin.RenlaRia.Shared.Common.Models
{
    internal delegate void TimerCallback(object state);
}
