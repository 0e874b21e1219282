/*
 * Tracks the service calls of one login session and, when all of them finish without a failure,
 * asks InAppReviewManager to count a successful login. Init opens the session and registers
 * LAST_CALL as started. Each service registers its own key as started and later reports a status
 * through Update. Once no entry is left in the started state the session closes, so later updates
 * are ignored until Init is called again.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using ZalraLin.RenlaRia.Common.Enumerators;

namespace ZalraLin.RenlaRia.Common.Managers
{
    public class InAppReviewProvider
    {
        private static readonly Lazy<InAppReviewProvider> instance = new Lazy<InAppReviewProvider>(() => new InAppReviewProvider());
        public static InAppReviewProvider Instance => instance.Value;
        public string key_last_call = "LAST_CALL";
        public bool sessionLogin = false;
        private Dictionary<string, StatusServiceDictionary> listCallDashboard = new Dictionary<string, StatusServiceDictionary>();
        /// <summary>
        /// A single-slot semaphore guards the dictionary; Wait blocks the calling thread rather
        /// than awaiting.
        /// </summary>
        private SemaphoreSlim semaphoreSlim = new SemaphoreSlim(1, 1);

        public void Init()
        {
            listCallDashboard = new Dictionary<string, StatusServiceDictionary>();
            sessionLogin = true;
            RegistrationService(key_last_call);
        }

        public void RegistrationService(string key)
        {
            if (sessionLogin)
                {
                semaphoreSlim.Wait();
                try
                {
                    listCallDashboard[key] = StatusServiceDictionary.START;
                }
                catch (Exception) { }
                finally
                {
                    // Releasing when the count is already one would go past the maximum of one and
                    // throw SemaphoreFullException.
                    if (semaphoreSlim.CurrentCount != 1)
                    {
                        semaphoreSlim.Release();
                    }
                }
            }
        }

        public void Update(string key, StatusServiceDictionary status)
        {
            bool isDone = false;
            if (sessionLogin)
            {
                semaphoreSlim.Wait();
                try
                {
                    listCallDashboard[key] = status;
                    if (status == StatusServiceDictionary.KO)
                    {
                        // A failure also marks LAST_CALL, so the session can close even though
                        // LAST_CALL itself was never updated.
                        listCallDashboard[key_last_call] = status;
                    }
                    isDone = CheckDictionaryIsOk();
                    // The finally block still runs after this return. It releases the lock before
                    // HandleAlert, so the manager call is made outside the lock.
                    return;
                }
                catch (Exception) { }
                finally
                {
                    if (semaphoreSlim.CurrentCount != 1)
                    {
                        semaphoreSlim.Release();
                    }
                    if (isDone)
                    {
                        HandleAlert();
                    }
                }
            }
        }

        private bool CheckDictionaryIsOk()
        {
            if (!listCallDashboard.ContainsValue(StatusServiceDictionary.START))
            {
                // The session closes whenever nothing is pending, whether or not a failure
                // occurred.
                sessionLogin = false;
                if (!listCallDashboard.ContainsValue(StatusServiceDictionary.KO))
                {
                    return true;
                }
            }
            return false;
        }

        private void HandleAlert()
        {
            InAppReviewManager.Instance.ShouldShowReview(InAppReviewCaller.LOGIN, InAppReviewResult.OK);
        }
    }
}
