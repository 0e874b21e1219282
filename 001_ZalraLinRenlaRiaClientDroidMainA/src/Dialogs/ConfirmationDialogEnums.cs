namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs
{
    // Where a confirmation dialog puts its body, and how it aligns it.
    public static class ConfirmationDialogPositionEnum
    {
        public const int Start = ConfirmationDialog.CONTENT_POSITION_TOP, Center = ConfirmationDialog.CONTENT_POSITION_CENTER, End = ConfirmationDialog.CONTENT_POSITION_BOTTOM;
    }

    public static class ConfirmationDialogAlignmentEnum
    {
        public const int Start = ConfirmationDialog.BODY_ALIGNMENT_LEFT, Center = ConfirmationDialog.BODY_ALIGNMENT_CENTER, End = ConfirmationDialog.BODY_ALIGNMENT_RIGHT;
    }
}
