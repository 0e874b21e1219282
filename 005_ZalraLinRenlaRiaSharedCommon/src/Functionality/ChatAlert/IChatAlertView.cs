/*
 * View contract that opens a web view on the given URL.
 */
namespace ZalraLin.RenlaRia.Shared.Common.Functionality.ChatAlert
{
    public interface IChatAlertView
    {
        void OpenWebView(string url);
    }
}
