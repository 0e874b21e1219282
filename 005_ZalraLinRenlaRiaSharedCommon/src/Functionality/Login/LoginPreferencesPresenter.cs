/*
 * Fetches the chat timer from the model and stores it in the global
 * GeneralPurposesUtils.Constants.DELAY, using a one-hour fallback when the fetch fails.
 */
namespace ZalraLin.RenlaRia.Shared.Common.Functionality.Login
{
    using ZalraLin.RenlaRia.Shared.Common.Functionality.Login.MVP;
    using System.Threading.Tasks;

    public class LoginPreferencesPresenter : ILoginPreferencesPresenter
    {
        LoginPreferencesModel loginPreferencesModel;

        public LoginPreferencesPresenter()
        {
            this.loginPreferencesModel = new LoginPreferencesModel();
        }

        public async Task GetTimerChat()
        {
            int delay = 0;
            try
            {
             
                ZalraLin.RenlaRia.Common.Proxies.Dtos.Login.LoginPreferences.Response response = await this.loginPreferencesModel.ChatStart();
                  // A null response throws here and is caught below, so it also ends in the
                  // fallback.
                  delay = response.TimerMilliseconds;  
            }
            catch (System.Exception ex)
            {
                // 1 × 3,600,000 ms = 3,600,000 ms, which is one hour.
                delay = 1 * 3600000;
            }
            // This sits after the try/catch, so DELAY is assigned on both the success and the
            // failure path.
            GeneralPurposesUtils.Constants.DELAY = delay;
        }
    }
}
