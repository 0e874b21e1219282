/*
 * Gives readable nested names to ConfirmationDialog's centre content position and centre body
 * alignment. Each name equals the dialog's own constant.
 */
namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs
{
    // Names for ConfirmationDialog's body position and alignment values.
    public partial class ConfirmationDialog
    {
        public static class MessagePosition
        {
            public const int Center = CONTENT_POSITION_CENTER;
        }

        public static class MessageAlignment
        {
            public const int Center = BODY_ALIGNMENT_CENTER;
        }
    }
}
