/*
 * A lazily created singleton that holds a count of splash reloads. Callers raise it with
 * IncraseCountReloadSplash, read it through CountReloadSplash and set it back to zero with
 * RestoreCountReloadSplash, and MAX_RETRY_LITE_LOGIN is a public constant of 2.
 */
using System;
namespace ZalraLin.RenlaRia.Common.Utils
{
    public class SessionManager
    {
        private static readonly Lazy<SessionManager> instance = new Lazy<SessionManager>(() => new SessionManager());
        public static SessionManager Instance
        {
            get
            {
                return instance.Value;
            }
        }

        int countReloadSplash = 0;
        public int CountReloadSplash
        {
            get
            {
                return countReloadSplash;
            }
        }
        public const int MAX_RETRY_LITE_LOGIN = 2;

        public void IncraseCountReloadSplash()
        {
            countReloadSplash++;
        }

        public void RestoreCountReloadSplash()
        {
            countReloadSplash = 0;
        }
    }
}
