/*
 * Two storage adapters behind shared interfaces. PreferencesHandler wraps the private
 * SharedPreferences file named RenlaRia for simple typed values and commits each write
 * immediately. CredentialsHandler keeps the login username, password and several tokens under
 * fixed keys in SecureStorageCustom, and returns an empty string for a missing value. Its
 * constructor runs a one-time migration: it copies the same keys from a Xamarin.Auth AccountStore
 * into SecureStorageCustom, then writes a migration_done marker so later instances skip the copy.
 */
using System;
using Android.Content;
using ZalraLin.RenlaRia.Common.Handlers;
using Xamarin.Auth;
using System.Linq;
using static Android.App.Application;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Handlers
{
    public class PreferencesHandler : IPreferencesHandler
    {
        /// <summary>
        /// Key names for callers to pass to the getters and setters; nothing in this class uses
        /// them itself.
        /// </summary>
        public const string KEY_USER_LAST_CF = "user_last_cf", KEY_SKIP_APP_TOUR_GUIDE = "skip_app_tour_guide";
        private readonly ISharedPreferences preferences;

        public PreferencesHandler()
        {
            // The application context keeps the preferences usable beyond any single activity.
            // Private mode limits the file to this app.
            this.preferences = Android.App.Application.Context.GetSharedPreferences("RenlaRia", FileCreationMode.Private);
        }

        /// <summary>
        /// Each getter returns defValue when the key is absent, following SharedPreferences
        /// semantics.
        /// </summary>
        public bool GetBoolean(string key, bool defValue = false)
        {
            return this.preferences.GetBoolean(key, defValue);
        }

        public int GetInt(string key, int defValue = 0)
        {
            return this.preferences.GetInt(key, defValue);
        }

        public string GetString(string key, string defValue = null)
        {
            return this.preferences.GetString(key, defValue);
        }

        public bool Contains(string key)
        {
            return this.preferences.Contains(key);
        }

        /// <summary>
        /// Each setter opens its own editor and calls Commit, which writes synchronously before
        /// returning. Setters return this for chaining, so Set(a, true).Set(b, 1) does two separate
        /// writes.
        /// </summary>
        public IPreferencesHandler Set(string key, bool value)
        {
            this.preferences.Edit().PutBoolean(key, value).Commit();
            return this;
        }

        public IPreferencesHandler Set(string key, int value)
        {
            this.preferences.Edit().PutInt(key, value).Commit();
            return this;
        }

        public IPreferencesHandler Set(string key, string value)
        {
            this.preferences.Edit().PutString(key, value).Commit();
            return this;
        }

        /// <summary>
        /// Removes every key in this preferences file, not only the keys this class defines.
        /// </summary>
        public IPreferencesHandler Clear()
        {
            this.preferences.Edit().Clear().Commit();
            return this;
        }

        public IPreferencesHandler Clear(string key)
        {
            this.preferences.Edit().Remove(key).Commit();
            return this;
        }
    }

    public class CredentialsHandler : ICredentialsHandler
    {
        private Context context;

        public CredentialsHandler(Context context)
        {
            this.context = context;

            // Migration runs in the constructor so every getter sees migrated values from first
            // use.
            MigrateToSecureStorageIfNeeded();
        }

        public ICredentialsHandler ChangePassword(string password)
        {
            try
            {
                SecureStorageCustom.Set("login_password", password);
            }
            catch (Exception e)
            {
            }
            return this;
        }

        /// <summary>
        /// Missing username or password becomes an empty string, so the tuple never holds null.
        /// </summary>
        public Tuple<string, string> GetCretentials(string defValue = null)
        {
            var username = SecureStorageCustom.Get("login_username") ?? string.Empty;
            var password = SecureStorageCustom.Get("login_password") ?? string.Empty;
            return new Tuple<string, string>(username, password);
        }

        /// <summary>
        /// Reset storage for username and password
        /// </summary>
        /// <returns></returns>
        public ICredentialsHandler ResetCredentials()
        {
            // Writes empty strings rather than removing the keys; the getters then return "", the
            // same as for a missing value.
            return this.SetCretentials(string.Empty, string.Empty);
        }

        /// <summary>
        /// Reset storage for password
        /// </summary>
        /// <returns></returns>
        public ICredentialsHandler ResetPassword()
        {
            try
            {
                SecureStorageCustom.Set("login_password", string.Empty);
            }
            catch (Exception e)
            {
            }
            return this;
        }

        /// <summary>
        /// Set username and password
        /// </summary>
        /// <param name="username">Username</param>
        /// <param name="password">Password</param>
        /// <param name="defValue">Default value</param>
        /// <returns></returns>
        public ICredentialsHandler SetCretentials(string username, string password, string defValue = null)
        {
            try
            {
                SecureStorageCustom.Set("login_username", username);
                SecureStorageCustom.Set("login_password", password);
            }
            catch (Exception e)
            {
            }
            return this;
        }

        public string GetUsername()
        {
            return SecureStorageCustom.Get("login_username") ?? string.Empty;
        }

        public ICredentialsHandler SetTokenWidget(string tokenWidget)
        {
            try
            {
                SecureStorageCustom.Set("token_widget", tokenWidget);
            }
            catch (Exception e)
            {
            }
            return this;
        }

        public string GetTokenWidget(string defValue = null)
        {
            return SecureStorageCustom.Get("token_widget") ?? string.Empty;
        }

        public ICredentialsHandler ResetTokenWidget()
        {
            try
            {
                SecureStorageCustom.Set("token_widget", string.Empty);
            }
            catch (Exception e)
            {
            }
            return null;
        }

        public ICredentialsHandler SetTokenApp(string tokenApp)
        {
            try
            {
                SecureStorageCustom.Set("token_app", tokenApp);
            }
            catch (Exception e)
            {
            }
            return this;
        }

        public string GetTokenApp(string defValue = null)
        {
            return SecureStorageCustom.Get("token_app") ?? string.Empty;
        }

        public ICredentialsHandler ResetTokenApp()
        {
            try
            {
                SecureStorageCustom.Set("token_app", string.Empty);
            }
            catch (Exception e)
            {
            }
            return null;
        }

        public ICredentialsHandler SetSocialToken(string socialToken)
        {
            try
            {
                SecureStorageCustom.Set("token_social", socialToken);
            }
            catch (Exception e)
            {
            }
            return this;
        }

        public string GetSocialToken(string defValue = null)
        {
            return SecureStorageCustom.Get("token_social") ?? string.Empty;
        }

        public ICredentialsHandler SetRefreshGoogleToken(string refreshToken)
        {
            try
            {
                SecureStorageCustom.Set("google_refresh", refreshToken);
            }
            catch (Exception e)
            {
            }
            return this;
        }

        public string GetGoogleRefreshToken(string defValue = null)
        {
            return SecureStorageCustom.Get("google_refresh") ?? string.Empty;
        }

        /// <summary>
        /// A null or empty verifier is ignored, so this method cannot clear the stored verifier;
        /// the other setters do store empty values.
        /// </summary>
        public ICredentialsHandler SetTokenVerifier(string tokenVerifier)
        {
            if (!string.IsNullOrEmpty(tokenVerifier))
            {
                try
                {
                    SecureStorageCustom.Set("token_verifier", tokenVerifier);
                }
                catch (Exception e)
                {
                }
            }
            return this;
        }
        public string GetTokenVerifier(string defValue = null)
        {
            return SecureStorageCustom.Get("token_verifier") ?? string.Empty;
        }

        /// <summary>
        /// Migrates the storage for credentials to the new secure storage if needed
        /// It migrates everything from Account store to the secure storage
        /// </summary>
        public void MigrateToSecureStorageIfNeeded()
        {
            // The marker must equal the exact string "true"; any other value, including null, runs
            // the migration again.
            var migrated = SecureStorageCustom.Get("migration_done");
            if ("true".Equals(migrated)) return;
            // Only the first account for the legacy service is read; any other accounts are
            // ignored.
            var store = AccountStore.Create(context, "renlaria_auth");
            var accounts = store.FindAccountsForService("RenlaRia-Auth");

            var account = accounts.FirstOrDefault();

            if (account != null)
            {
                // Username and password are copied together, and only when the username exists and
                // a password property is present.
                if (account.Username != null && account.Properties.Keys.ToList().Contains("login_password"))
                {
                    var password = account.Properties["login_password"];
                    this.SetCretentials(account.Username, password);
                }
                
                if (account.Properties.Keys.ToList().Contains("token_widget"))
                    this.SetTokenWidget(account.Properties["token_widget"]);
                
                if (account.Properties.Keys.ToList().Contains("token_app"))
                    this.SetTokenApp(account.Properties["token_app"]);
                
                if (account.Properties.Keys.ToList().Contains("token_social"))
                    this.SetSocialToken(account.Properties["token_social"]);
                
                // Going through SetTokenVerifier means an empty legacy verifier is not copied.
                if (account.Properties.Keys.ToList().Contains("token_verifier"))
                    this.SetTokenVerifier(account.Properties["token_verifier"]);
                
                if (account.Properties.Keys.ToList().Contains("google_refresh"))
                    this.SetRefreshGoogleToken(account.Properties["google_refresh"]);
            }

            // The marker is written even when no account was found, so an empty legacy store also
            // ends the migration. If the write throws, the error is logged and the migration runs
            // again at the next construction.
            try
            {
                SecureStorageCustom.Set("migration_done", "true");
            }
            catch (Exception e)
            {
                Console.WriteLine($"CredentialsHandler::MigrateToSecureStorageIfNeeded exception {e.Message}");
            }
        }
    }
}
