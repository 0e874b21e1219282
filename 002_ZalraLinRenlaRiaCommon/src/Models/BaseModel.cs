/*
 * Base for the models: a single virtual string Key that subclasses may override.
 */
using ZalraLin.RenlaRia.Common.BaseInterfaces;
namespace ZalraLin.RenlaRia.Common.Models
{
    public class BaseModel : IBaseModel
    {
        public virtual string Key { get; set; }
    }
}
