/*
 * Declares how an adapter attaches and clears a holder's listener; T is covariant.
 */
using ZalraLin.RenlaRia.Common;
namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts.Latest
{
public interface IBaseViewHolder<out T> where T : IBaseListener
{
void AddListener(object listener);
void RemoveListener(object listener);
}
}
