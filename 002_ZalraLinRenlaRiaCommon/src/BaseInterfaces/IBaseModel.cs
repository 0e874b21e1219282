/*
 * Contract for models identified by a single settable string key.
 */
using Ninject.Modules;

namespace ZalraLin.RenlaRia.Common.BaseInterfaces
{
    public interface IBaseModel 
    {
        string Key { get; set; }
    }
}
