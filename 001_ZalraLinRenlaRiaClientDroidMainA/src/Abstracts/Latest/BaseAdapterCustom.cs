/*
 * A RecyclerView adapter base that keeps its items in a public list and leaves holder creation and
 * binding to subclasses. Each holder it creates is given the adapter's listener, if there is one,
 * through IBaseViewHolder.AddListener. Binding passes subclasses the item at that position.
 */
using ZalraLin.RenlaRia.Common;
namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts.Latest
{
public abstract class BaseAdapterCustom<T> : AndroidX.RecyclerView.Widget.RecyclerView.Adapter
{
private IBaseListener Listener;
protected abstract IBaseViewHolder<IBaseListener> OnCreateBaseViewHolder(Android.Views.ViewGroup parent, int viewType);
protected abstract void OnBindBaseViewHolder(IBaseViewHolder<IBaseListener> holder, int position, T item);
public override int ItemCount
{
get
{
// A null list counts as zero items instead of throwing.
if(Items != null) return Items.Count;
return 0;
}
}
public System.Collections.Generic.List<T> Items = new System.Collections.Generic.List<T>();
protected BaseAdapterCustom()
{
Listener = null;
}
protected BaseAdapterCustom(IBaseListener listener)
{
Listener = listener;
}
public override void OnBindViewHolder(AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder, int position)
{
var item = Items[position];
OnBindBaseViewHolder(holder as IBaseViewHolder<IBaseListener>, position, item);
}
public override AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder OnCreateViewHolder(Android.Views.ViewGroup parent, int viewType)
{
var holder = OnCreateBaseViewHolder(parent, viewType);
// The listener is attached only when a holder is created, so holders made after
// OnDetachedFromRecyclerView clears it get none.
if(Listener != null) holder.AddListener(Listener);
return holder as AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder;
}
public override void OnDetachedFromRecyclerView(AndroidX.RecyclerView.Widget.RecyclerView recyclerView)
{
base.OnDetachedFromRecyclerView(recyclerView);
Listener = null;
}
}
}
