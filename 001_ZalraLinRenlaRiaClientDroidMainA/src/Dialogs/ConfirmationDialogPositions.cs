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

    public static class ConfirmationDialogPositionEnum
    {
        public const int Start = ConfirmationDialog.CONTENT_POSITION_TOP;
    }

    public static class ConfirmationDialogAlignmentEnum
    {
        public const int Start = ConfirmationDialog.BODY_ALIGNMENT_LEFT;
    }
}
