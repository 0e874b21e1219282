/*
 * Shows which social accounts (Facebook, Google, Twitter) are linked to the user and lets them
 * link or unlink each one. The AccountList array passed in the launching intent decides, per
 * provider, whether the row offers disconnect (with the account description) or connect.
 * Connecting starts that provider's sign-in: the Facebook LoginManager through callbackManager,
 * Google through ConfigGoogle, and Twitter through an OAuth1 authenticator. Every successful
 * sign-in ends in CallAuthenticate, and every successful unlink ends in CallDisableAccount. Both
 * then call CheckSocial, which fetches the fresh list from the server and restarts this activity
 * with it. callbackManager must be registered in OnCreate before any Facebook result can arrive
 * through OnActivityResult.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using AndroidX.Core.Content;

using ZalraLin.RenlaRia.Common;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Models;
using static ZalraLin.RenlaRia.Common.Proxies.Dtos.Login.SocialAccountList;
using ZalraLin.RenlaRia.Common.Utils;

using Newtonsoft.Json;

using Org.Json;

using Xamarin.Auth;
using Xamarin.Facebook;
using Xamarin.Facebook.Login;

using AccessToken = Xamarin.Facebook.AccessToken;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities
{
    /// <summary>
    /// Not exported, so only this app's own components can start it.
    /// </summary>
    [Activity(Exported = false)]
    public class SocialLoginSettingsAccountActivity : MainApp.Abstracts.BaseUserActivity, IFacebookCallback, GraphRequest.IGraphJSONObjectCallback
    {
        #region Const

        /// <summary>
        /// Intent extra key for the AccountList array; SetupComponents reads it and CheckSocial
        /// writes it when relaunching.
        /// </summary>
        public const string socialListConst = "socialList";

        #endregion

        #region Var

        TextView socialTitle, socialDescription;
        /// <summary>
        /// Set in OnSuccess and read later in OnCompleted, so the graph callback depends on
        /// OnSuccess having stored the token first.
        /// </summary>
        AccessToken FBAccessToken;

        //FB
        LinearLayout llSocialFb;
        TextView socialAccountFb;
        Button socialButtonFb;

        //Google
        LinearLayout llSocialGoogle;
        TextView socialAccountGoogle;
        Button socialButtonGoogle;

        //Twitter
        LinearLayout llSocialTwitter;
        TextView socialAccountTwitter;
        Button socialButtonTwitter;

        /// <summary>
        /// Created in OnCreate; OnActivityResult forwards Facebook results to it, and it dispatches
        /// them to OnSuccess, OnCancel or OnError.
        /// </summary>
        ICallbackManager callbackManager;
        /// <summary>
        /// Provider entries from the intent; SetupComponents uses them to build the rows and
        /// OtherTypesDisabled uses them to guard unlinking.
        /// </summary>
        AccountList[] socialList;
        private RelativeLayout rl1;
        private RelativeLayout rl2;
        private RelativeLayout rl3;

        #endregion

        #region Overrides

        protected override string ToolbarTitle => GetString(Resource.String.social_account);

        /// <summary>
        /// Order matters: the layout must be set before InitUiRef looks up views, and the Facebook
        /// callback is registered before SetupComponents wires the connect buttons.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.SocialLoginSettingsAccountActivity);
            InitToolbarComponents();
            InitUiRef();
            callbackManager = CallbackManagerFactory.Create();
            LoginManager.Instance.RegisterCallback(callbackManager, this);
            SetupComponents();
        }

        private void InitUiRef()
        {
            socialTitle = FindViewById<TextView>(Resource.Id.socialTitle);
            socialTitle.Text = GetString(Resource.String.social_account);
            socialDescription = FindViewById<TextView>(Resource.Id.socialMessage);
            socialDescription.Text = GetString(Resource.String.social_description);
            socialAccountFb = FindViewById<TextView>(Resource.Id.socialAccountFb);
            socialButtonFb = FindViewById<Button>(Resource.Id.socialButtonFb);
            socialAccountGoogle = FindViewById<TextView>(Resource.Id.socialAccountGoogle);
            socialButtonGoogle = FindViewById<Button>(Resource.Id.socialButtonGoogle);
            socialAccountTwitter = FindViewById<TextView>(Resource.Id.socialAccountTwitter);
            socialButtonTwitter = FindViewById<Button>(Resource.Id.socialButtonTwitter);

            llSocialFb = FindViewById<LinearLayout>(Resource.Id.llSocialFb);
            llSocialGoogle = FindViewById<LinearLayout>(Resource.Id.llSocialGoogle);
            llSocialTwitter = FindViewById<LinearLayout>(Resource.Id.llSocialTwitter);

            rl1 = FindViewById<RelativeLayout>(Resource.Id.r1);
            rl2 = FindViewById<RelativeLayout>(Resource.Id.r2);
            rl3 = FindViewById<RelativeLayout>(Resource.Id.r3);
            // On API level 19 or lower, the buttons and their container layouts get plain colour
            // backgrounds.
            if (((int)Build.VERSION.SdkInt) <= 19)
            {
                socialButtonFb.SetBackgroundResource(Resource.Color.bkg_blue_v4);
                rl1.SetBackgroundResource(Resource.Color.bkg_blue_v4);

                socialButtonGoogle.SetBackgroundResource(Resource.Color.bkg_red_v4);
                rl2.SetBackgroundResource(Resource.Color.bkg_red_v4);

                socialButtonTwitter.SetBackgroundResource(Resource.Color.bkg_black_v4);
                rl3.SetBackgroundResource(Resource.Color.bkg_black_v4);
            }
        }

        protected override void InitToolbarComponents()
        {
            // must call before all
            base.InitToolbarComponents();
            AddBackToolbarIcon();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                Finish();
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        #endregion

        #region Fuctions

        /// <summary>
        /// Initialize the view
        /// </summary>
        private void SetupComponents()
        {
            // The lookups below use the exact lowercase keys; a provider absent from the list is
            // treated the same as one with Enable false.
            socialList = Intent.GetObjExtra<AccountList[]>(socialListConst);

            var facebookResult = socialList.Where(q => q.Key.Equals("facebook")).FirstOrDefault();
            // Example: an entry {Key "facebook", Enable false} and no entry at all both give
            // false, so the row shows connect.
            bool facebookService = ((facebookResult != null) && facebookResult.Enable);

            var googleResult = socialList.Where(q => q.Key.Equals("google")).FirstOrDefault();
            bool googleService = ((googleResult != null) && googleResult.Enable);

            var twitterResult = socialList.Where(q => q.Key.Equals("twitter")).FirstOrDefault();
            bool twitterService = ((twitterResult != null) && twitterResult.Enable);

            // Each provider is handled independently; any mix of linked and unlinked rows is
            // possible.
            if (facebookService)
                HandleSocialEnabled(socialButtonFb, socialAccountFb, "facebook", facebookResult);
            else
                HandleSocialDisabled(socialButtonFb, socialAccountFb, llSocialFb, "facebook");

            if (googleService)
                HandleSocialEnabled(socialButtonGoogle, socialAccountGoogle, "google", googleResult);
            else
                HandleSocialDisabled(socialButtonGoogle, socialAccountGoogle, llSocialGoogle, "google");

            if (twitterService)
                HandleSocialEnabled(socialButtonTwitter, socialAccountTwitter, "twitter", twitterResult);
            else
                HandleSocialDisabled(socialButtonTwitter, socialAccountTwitter, llSocialTwitter, "twitter");
        }

        /// <summary>
        /// Handle a Social not enabled or online
        /// </summary>
        /// <param name="socialButton"></param>
        /// <param name="socialAccount"></param>
        /// <param name="llSocial"></param>
        /// <param name="socialString"></param>
        private void HandleSocialDisabled(Button socialButton, TextView socialAccount, LinearLayout llSocial, string socialString)
        {
            // Unlinked row: the account text is hidden and the button label becomes an uppercase
            // connect caption.
            socialButton.Text = GetString(Resource.String.connect).ToUpper();
            socialAccount.Visibility = ViewStates.Gone;
            // Above API 19 the activity's own GetDrawable is used; otherwise ResourcesCompat loads
            // the same drawable with a null theme.
            llSocial.Background = (int)Build.VERSION.SdkInt > 19 ?
                GetDrawable(Resource.Drawable.ws_secondary_information_box) :
                    ResourcesCompat.GetDrawable(Resources, Resource.Drawable.ws_secondary_information_box, null);
            // The handler is added in SetupComponents, which runs only from OnCreate; after each
            // change the screen is rebuilt by relaunching rather than by re-running this method.
            socialButton.Click += (sender, ea) => CallEnableAccount(socialString);
        }

        /// <summary>
        /// Handle an enabled Social
        /// </summary>
        /// <param name="socialButton"></param>
        /// <param name="socialAccount"></param>
        /// <param name="socialString"></param>
        /// <param name="result"></param>
        private void HandleSocialEnabled(Button socialButton, TextView socialAccount, string socialString, AccountList result)
        {
            socialButton.Text = GetString(Resource.String.disconnect).ToUpper();
            // Linked row: shows the server-supplied description of the linked account.
            socialAccount.Text = result.Description;
            socialButton.Click += (sender, ea) =>
            {
                // Blocks removing the last linked provider. Example: Facebook linked, Google and
                // Twitter unlinked → OtherTypesDisabled("facebook") is true → info dialog and no
                // server call. If Twitter were also linked, it is false and unlinking proceeds.
                if (OtherTypesDisabled(socialString))
                {
                    RunOnUiThread(() =>
                    {
                        AlertDialog.Builder alert = new AlertDialog.Builder(this);
                        alert.SetTitle(GetString(Resource.String.app_name));
                        alert.SetMessage(GetString(Resource.String.social_disconnect_last_info));
                        alert.SetCancelable(true);
                        alert.SetPositiveButton(Resource.String.Ok, (sender1, e2) =>
                        {
                            alert.Dispose();
                        });
                        alert.Show();
                    });
                    return;
                }
                else
                    CallDisableAccount(socialString);
            };
        }

        /// <summary>
        /// Check if every account other than the given type is disabled
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private bool OtherTypesDisabled(string type)
        {
            // The entry for the given type always passes, whatever its Enable flag, so only other
            // entries can make this false; an empty list returns true.
            return socialList.All(t => t.Key.Equals(type) || !t.Enable);
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // Only the request code from the base class is forwarded to the Facebook callback
            // manager; any exception while processing it shows the generic API error.
            if (requestCode == RQS_FB_SIGN_IN)
            {
                try
                {
                    callbackManager.OnActivityResult(requestCode, (int)resultCode, data);
                }
                catch (System.Exception ex)
                {
                    Utils.Handlers.AlertHandler.Instance.ShowApiError();
                }
            }
        }

        /// <summary>
        /// Call the disable Account
        /// </summary>
        /// <param name="key"></param>
        private async Task CallDisableAccount(string key)
        {
            // The loader stays visible through both the server delete and the list refresh, and
            // the finally block hides it whether or not either step threw.
            Utils.Utility.ShowLoader(true, this);
            try
            {
                await AuthLogic.Instance.DelSocialAssociation(key);

                Utils.Utility.ShowLoader(true, this);

                // Reloads the screen with the updated list instead of patching the current views.
                await CheckSocial();
            }
            catch (Exception ex)
            {
                Common.Exceptions.ExceptionProvider.Instance.ProcessServerExpection(ex, null);
            }
            finally
            {
                Utils.Utility.ShowLoader(false, this);
            }
        }

        /// <summary>
        /// Refreshes the screen by fetching the current account list, finishing this instance and
        /// starting a new one that carries the list under socialListConst.
        /// </summary>
        private async Task CheckSocial()
        {
            var getSocialResult = await AuthLogic.Instance.GetSocialAccountList();
            var SocialResultList = getSocialResult.List;

            Finish();

            var newIntent = new Intent(this, typeof(SocialLoginSettingsAccountActivity));
            newIntent.PutObjExtra(socialListConst, SocialResultList);

            // NoAnimation together with OverridePendingTransition(0, 0) makes the restart look
            // like an in-place update.
            newIntent.AddFlags(ActivityFlags.NoAnimation);
            StartActivity(newIntent);
            RunOnUiThread(() => OverridePendingTransition(0, 0));
        }

        /// <summary>
        /// Call the enable Account
        /// </summary>
        /// <param name="key"></param>
        private void CallEnableAccount(string key)
        {
            // The key is matched exactly against the three provider names; any other key starts no
            // sign-in.
            try
            {
                if (key.Equals("facebook"))
                {
                    // Requests profile and email read permissions; the result comes back through
                    // OnActivityResult, then callbackManager, then OnSuccess.
                    LoginManager.Instance.LogInWithReadPermissions(this, new string[] { "public_profile", "email" });
                }

                if (key.Equals("google"))
                {
                    // Google sign-in is set up by the base activity, which reports back through
                    // GoogleSigniCompletion or ShowSigniInError.
                    ConfigGoogle();
                }

                if (key.Equals("twitter"))
                {
                    OAuth1Authenticator auth = new OAuth1Authenticator("TWITTER_CONSUMER_KEY", "TWITTER_CONSUMER_SECRET",
                        new Uri("https://api.twitter.com/oauth/request_token"), new Uri("https://api.twitter.com/oauth/authorize"), new Uri("https://api.twitter.com/oauth/access_token"),
                        new Uri("https://app.example/static/app/app_callbacksocial.html"));

                    auth.AllowCancel = true;
                    // On completion twitter_auth_Completed runs; authenticator errors are only
                    // written to the console, and AllowCancel lets the user leave the sign-in UI.
                    auth.Completed += new EventHandler<AuthenticatorCompletedEventArgs>(twitter_auth_Completed);
                    auth.Error += new EventHandler<AuthenticatorErrorEventArgs>((senderError, ex) =>
                    {
                        Console.WriteLine("Error in auth " + ex?.ToString());
                    });
                    StartActivity(auth.GetUI(this));
                }
            }
            catch (Exception exp)
            {
                Common.Exceptions.ExceptionProvider.Instance.ProcessServerExpection(exp, null);
            }
        }

        #endregion

        #region Facebook

        public void OnCancel()
        {
            Android.Util.Log.Warn("LIVE MATCH", "Canceled");
        }

        public void OnError(FacebookException error)
        {
            Android.Util.Log.Error("LIVE MATCH", error.Message);
        }

        /// <summary>
        /// Facebook login succeeded: the result is cast to LoginResult, its token is kept for
        /// OnCompleted, and the user profile is requested.
        /// </summary>
        public void OnSuccess(Java.Lang.Object result)
        {
            Android.Util.Log.Info("LIVE MATCH", "Success");

            var loginResult = (LoginResult)result;
            FBAccessToken = loginResult.AccessToken;

            GetFacebookData(loginResult.AccessToken);
        }

        /// <summary>
        /// Gets the Facebook data.
        /// </summary>
        /// <param name="token">Token.</param>
        private void GetFacebookData(AccessToken token)
        {
            try
            {
                // Passing this as the callback routes the Graph response to OnCompleted.
                var figraph = GraphRequest.NewMeRequest(token, this);
                Bundle figparameters = new Bundle();
                // Limits the /me response to the listed profile fields.
                figparameters.PutString("fields", "id, first_name, last_name, email, name");
                figraph.Parameters = figparameters;
                // Runs the request asynchronously, so this method returns before OnCompleted is
                // called.
                figraph.ExecuteAsync();
            }
            catch (Exception e)
            {
                Android.Util.Log.Error("LIVE MATCH", e.Message);
            }
        }

        /// <summary>
        /// Occurs when on completed.
        /// </summary>
        /// <param name="p0">P0. response</param>
        /// <param name="p1">P1. request</param>
        public void OnCompleted(JSONObject p0, GraphResponse p1)
        {
            // A non-null JSON response counts as success, and the stored access token string is
            // sent to the backend. No token verifier is passed, so CallAuthenticate receives its
            // empty default.
            if (p0 != null)
            {
                var user = new Utils.SocialLogin.FBObjectResponse(p0.ToString());
                CallAuthenticate(FBAccessToken.Token, "facebook");
            }
            else
            {
                // A null profile response shows an alert, and no association is attempted.
                var alert = new AlertDialog.Builder(this);
                alert.SetTitle(Resource.String.app_name);
                alert.SetMessage("Errore nell'autenticazione Facebook");
                alert.Show();
            }
        }

        #endregion

        #region Twitter

        /// <summary>
        /// Twitter sign-in finished: the token and token secret are read from the account
        /// properties. If either key is absent, FirstOrDefault yields a default pair whose Value is
        /// null.
        /// </summary>
        async void twitter_auth_Completed(object sender, AuthenticatorCompletedEventArgs eventArgs)
        {
            if (eventArgs.IsAuthenticated == true)
            {
                Dictionary<string, string> parameters = new Dictionary<string, string>();
                string oauthToken = eventArgs.Account.Properties.Where(q => q.Key.Equals("oauth_token")).FirstOrDefault().Value;
                string oauthTokenSecret = eventArgs.Account.Properties.Where(q => q.Key.Equals("oauth_token_secret")).FirstOrDefault().Value;

                // Asks verify_credentials to include the user's email in the response.
                parameters.Add("include_email", "true");

                Console.WriteLine("LoginFormView Twitter Autentichated " + eventArgs.IsAuthenticated.ToString());

                try
                {
                // Signed with the authenticated account, so the call checks the credentials before
                // they are sent to the backend.
                var request = new OAuth1Request("GET", new Uri("https://api.twitter.com/1.1/account/verify_credentials.json"), parameters, eventArgs.Account);
                var response = await request.GetResponseAsync();
                var responseTxt = response.GetResponseText();

                var user = JsonConvert.DeserializeObject<TwitterUser>(responseTxt);

                // The token secret travels as the tokenVerifier argument, which CallAuthenticate
                // stores for Twitter.
                CallAuthenticate(oauthToken, "twitter", oauthTokenSecret);
                }
                catch (Exception exp)
                {
                    Common.Exceptions.ExceptionProvider.Instance.ProcessServerExpection(exp, null);
                }
            }
            else
            {
                // A failed or cancelled authentication shows an alert on the UI thread.
                RunOnUiThread(() =>
                {
                    var alert = new AlertDialog.Builder(this);
                    alert.SetTitle(Resource.String.app_name);
                    alert.SetMessage("Errore nell'autenticazione Twitter");
                    alert.Show();
                });
            }
        }

        #endregion

        /// <summary>
        /// Shared end point of all three sign-in flows: it links the token on the server, saves it
        /// locally and reloads the screen. tokenVerifier defaults to an empty string.
        /// </summary>
        private async Task CallAuthenticate(string token, string socialType, string tokenVerifier = "")
        {
            Utils.Utility.ShowLoader(true, this);
            try
            {
                await AuthLogic.Instance.ExecuteSocialAssociationSettings(token, tokenVerifier, socialType);
                // Stores the provider token as the social token whatever the provider.
                InterfacesResolver.Resolve<Common.Handlers.ICredentialsHandler>().SetSocialToken(token);
                // For Facebook the tokenVerifier value is saved under the "token_expires"
                // preference; from OnCompleted that value is the empty default.
                if (socialType.Equals("facebook")) InterfacesResolver.Resolve<Common.Handlers.IPreferencesHandler>().Set("token_expires", tokenVerifier);
                // For Twitter the token secret is kept as the token verifier.
                if (socialType.Equals("twitter")) InterfacesResolver.Resolve<Common.Handlers.ICredentialsHandler>().SetTokenVerifier(tokenVerifier);
                CheckSocial();
            }
            catch (Exception exp)
            {
                // Server or storage failures are shown to the user using the exception message.
                InterfacesResolver.Resolve<Common.Handlers.IAlertHandler>().ShowApiInfo(exp.Message, null);
            }
            finally
            {
                Utils.Utility.ShowLoader(false, this);
            }
        }

        /// <summary>
        /// Called by the base activity when Google sign-in succeeds; it passes the token, type and
        /// verifier on to CallAuthenticate.
        /// </summary>
        public override void GoogleSigniCompletion(string token, string socialType, string email, string tokenVerifier = "")
        {
            CallAuthenticate(token, socialType, tokenVerifier);
        }

        /// <summary>
        /// Called by the base activity when Google sign-in fails; the alert is built on the UI
        /// thread.
        /// </summary>
        public override void ShowSigniInError()
        {
            RunOnUiThread(() =>
            {
                var alert = new AlertDialog.Builder(this);
                alert.SetTitle(Resource.String.app_name);
                alert.SetMessage("Errore nell'autenticazione Google");
                alert.Show();
            });
        }
    }
}
