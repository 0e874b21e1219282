/*
 * Keeps the listener given to a RecyclerView holder, typed as T, for subclasses.
 */
using Android.Views;
using AndroidX.RecyclerView;
using AndroidX.RecyclerView.Widget;
using ZalraLin.RenlaRia.Common;
namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts.Latest
{
public abstract class BaseViewHolder<T> : RecyclerView.ViewHolder, IBaseViewHolder<T> where T : IBaseListener
{
protected T Listener;
protected BaseViewHolder(View itemView) : base(itemView)
{}
void IBaseViewHolder<T>.AddListener(object listener)
{
// This cast throws when the object is not a T; RemoveListener ignores its argument.
Listener = (T) listener;
}
void IBaseViewHolder<T>.RemoveListener(object listener)
{
Listener = default(T);
}
}
}
