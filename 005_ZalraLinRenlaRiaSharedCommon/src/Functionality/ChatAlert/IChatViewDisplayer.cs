/*
 * Contract for the component that displays the chat web view for a URL.
 */
namespace ZalraLin.RenlaRia.Shared.Common.Functionality.ChatAlert
{
    public interface IChatViewDisplayer
    {
        void DisplayChatWebview(string url);
    }
}
