/*
 * Credential storage contract for the username and password, the app and widget tokens, the social
 * token, the Google refresh token and the token verifier. Setters and resets return the handler
 * itself, so calls can be chained. Most getters take an optional default value.
 */
using System;

namespace ZalraLin.RenlaRia.Common.Handlers
{
    public interface ICredentialsHandler
    {
        /// <summary>
        /// Credentials come back as a tuple of two strings.
        /// </summary>
        Tuple<string, string> GetCretentials(string defValue =null);

        ICredentialsHandler SetCretentials(string username, string password, string defValue = null);

        string GetTokenApp(string defValue = null);

        ICredentialsHandler SetTokenApp(string tokenApp);

        ICredentialsHandler ResetTokenApp();

        ICredentialsHandler SetTokenWidget(string tokenWidget);

        string GetTokenWidget(string defValue = null);

        ICredentialsHandler ResetTokenWidget();
        ICredentialsHandler SetSocialToken(string socialToken);

        string GetSocialToken(string defValue = null);
        ICredentialsHandler SetRefreshGoogleToken(string refreshToken);

        string GetGoogleRefreshToken(string defValue = null);

        ICredentialsHandler SetTokenVerifier(string tokenVerifier);

        string GetTokenVerifier(string defValue = null);
        
        ICredentialsHandler ChangePassword(string password);

        /// <summary>
        /// ResetCredentials and ResetPassword are separate resets.
        /// </summary>
        ICredentialsHandler ResetCredentials();

        ICredentialsHandler ResetPassword();

        string GetUsername();
    }
}
