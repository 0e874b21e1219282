/*
 * Presenter that turns a chat category into a chat address carrying the user's prefilled details
 * and hands it to the view to open in a web view; building the address is left to VivoChatUtils.
 */
using ZalraLin.RenlaRia.Shared.Common.BusinessLogic;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils.Vivocha;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.ChatAlert
{
    public class ChatAlertPresenter
    {
        private IChatAlertView view;

        public ChatAlertPresenter(IChatAlertView view)
        {
            this.view = view;
        }

        /// <summary>
        /// Despite its name, this returns the serialized JSON form data, not an address.
        /// </summary>
        public string GenerateUrl(string category)
        {
            return VivoChatUtils.GenerateUrl(category);
        }

        public void OpenChatbotFromCategory(string category)
        {
            string fullUrl = "";
            // The base address ends with "datacollection=", so GetUrlChat can append the
            // URL-encoded JSON directly as that parameter's value.
            fullUrl = VivoChatUtils.GetUrlChat("https://n1.vivocha.com/a/renlaria/api/static/js/mhtml/?sid=YOUR_VIVOCHA_SID&datacollection=", category);
            view.OpenWebView(fullUrl);
        }
    }
}
