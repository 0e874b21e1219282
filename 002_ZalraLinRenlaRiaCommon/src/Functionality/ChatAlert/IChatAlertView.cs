/*
 * Two view contracts: one opens a URL in a web view, one shows the chat.
 */
namespace ZalraLin.RenlaRia.Common.Functionality.ChatAlert
{
    public interface IChatAlertView
    {
        void OpenWebView(string url);
    }

    public interface IChatViewDisplayer
    {
        void DisplayChatWebview();
    }
}
