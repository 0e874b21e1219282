/*
 * Modal variants ESIM (0) and DEFAULT (1); ESIM is the default value.
 */
namespace ZalraLin.RenlaRia.Common.Functionality.GenericModal
{
    public enum GenericModalType
    {
        ESIM,
        DEFAULT,
    }
}
