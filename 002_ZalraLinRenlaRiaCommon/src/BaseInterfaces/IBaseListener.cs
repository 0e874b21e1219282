namespace ZalraLin.RenlaRia.Common
{
    /// <summary>
    /// Missing from the first commit; written from its callers, 001's BaseAdapterCustom, BaseViewHolder and
    /// IBaseViewHolder (Abstracts/Latest), which import it from this namespace: the listener that an adapter
    /// hands to its view holders. They call no member of it.
    /// </summary>
    public interface IBaseListener
    {
    }
}
