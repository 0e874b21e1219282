/*
 * Choices a user can make on the update pop-up, plus a DEFAULT value.
 */
namespace ZalraLin.RenlaRia.Common.Functionality.Splash
{
    public enum ActionPopupUpdate
    {
        UPDATE,
        REMIND_ME_LATER,
        NO_UPDATE,
        DEFAULT
    }
}
