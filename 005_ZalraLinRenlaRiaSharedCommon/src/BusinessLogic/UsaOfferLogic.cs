/*
 * Keeps one boolean flag per phone number in the preferences handler, under the key
 * dashboard_usa_welcome_flag_ followed by the number. Calls without a number fall back to the
 * selected SIM's number and then to a default number from preferences. BackupFlags copies the flag
 * of every SIM into a static dictionary and SetUSAPreferences writes that copy back, so the backup
 * must run first or the restore writes nothing.
 */
using ZalraLin.RenlaRia.Shared.Common.Models;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Handlers;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils;
using System.Collections.Generic;

namespace ZalraLin.RenlaRia.Shared.Common.BusinessLogic
{
    public static class UsaOfferLogic
    {
        #region Special preferences methods

        public static bool GetUSAFlagForSelectedNumber()
        {
            return InterfacesResolver.Resolve<IPreferencesHandler>().GetBoolean(GetKeyForNumberOrSelected(), false);
        }

        public static void SetUSAFlagForSelectedNumber(bool value)
        {
            InterfacesResolver.Resolve<IPreferencesHandler>().Set(
                GetKeyForNumberOrSelected(), value);
        }

        public static bool GetUSAFlag(string phoneNumber)
        {
            return InterfacesResolver.Resolve<IPreferencesHandler>().GetBoolean(GetKeyForNumberOrSelected(phoneNumber), false);
        }

        public static void SetUSAFlag(string phoneNumber, bool value)
        {
            InterfacesResolver.Resolve<IPreferencesHandler>().Set(GetKeyForNumberOrSelected(phoneNumber), value);
        }

        private static string GetDefaultNumber()
        {
            // The key is default_number followed by the stored user_last_cf value; if that inner
            // lookup returns null, string concatenation leaves the key as plain default_number.
            return InterfacesResolver.Resolve<IPreferencesHandler>().GetString("default_number" + 
                InterfacesResolver.Resolve<IPreferencesHandler>().GetString("user_last_cf", null), null);
        }

        #endregion

        public static void SetUSAPreferences()
        {
            var keys = backupFlags?.Keys;
            if (keys != null && backupFlags != null)
            {
                foreach (var phoneNumber in keys)
                {
                    SetUSAFlag(phoneNumber, backupFlags[phoneNumber]);
                }
            }            
        }

        public static void BackupFlags()
        {
            var sims = UserSimLogic.Instance.Get();
            if(sims != null)
            {
                var backupFlags = new Dictionary<string, bool>();
                foreach (var sim in sims)
                {
                    if (sim != null && sim.PhoneNumber != null)
                    {
                        // Add throws if two SIMs share a phone number, which ends the backup
                        // before the static snapshot is replaced.
                        backupFlags.Add(sim.PhoneNumber, GetUSAFlag(sim.PhoneNumber));
                    }                    
                }
                // The snapshot is swapped only when Get returns a list, so a null SIM list keeps
                // the previous snapshot.
                UsaOfferLogic.backupFlags = backupFlags;
            }
        }

        private static string DASHBOARD_USA_WELCOME_FLAG = "dashboard_usa_welcome_flag";

        private static string GetKeyForNumberOrSelected(string phoneNumber = null)
        {
            // Example: with no argument and a selected SIM numbered 12345, the key is
            // dashboard_usa_welcome_flag_12345; if every source is null, the key ends in the bare
            // underscore.
            return $"{DASHBOARD_USA_WELCOME_FLAG}_{phoneNumber ?? UserSimLogic.Instance.SelectedSim?.PhoneNumber ?? GetDefaultNumber()}";
        }

        private static Dictionary<string, bool> backupFlags = new Dictionary<string, bool>();
    }
}
