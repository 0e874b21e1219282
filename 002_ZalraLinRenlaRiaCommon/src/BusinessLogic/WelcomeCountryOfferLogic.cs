/*
 * Stores a boolean per phone number for the welcome offer of each supported country in the
 * preferences store. Each key joins the country's RawValue to a phone number, taken from the
 * argument, else from the selected SIM, else from the stored default number. BackupFlags copies
 * every SIM's flags into memory, and SetCountriesPreferences writes that copy back.
 */
using ZalraLin.RenlaRia.Common.Enumerators;
using ZalraLin.RenlaRia.Common.Handlers;
using ZalraLin.RenlaRia.Common.Utils;
using System.Collections.Generic;

namespace ZalraLin.RenlaRia.Common.BusinessLogic
{
    public static class WelcomeCountryOfferLogic
    {
        private static WelcomeCountryTypeEnum[] SupportedCountries =
            new WelcomeCountryTypeEnum[] { WelcomeCountryTypeEnum.Usa, WelcomeCountryTypeEnum.Swiss };
        /// <summary>
        /// Copy taken by the last BackupFlags call. It is empty until the first backup, in which
        /// case SetCountriesPreferences writes nothing.
        /// </summary>
        static Dictionary<string, bool> backupFlags = new Dictionary<string, bool>();


        public static bool GetFlagForSelectedNumber(WelcomeCountryTypeEnum type)
        {
            return InterfacesResolver.Resolve<IPreferencesHandler>().GetBoolean(GetKeyForNumberOrSelected(type), false);

        }

        public static void SetFlagForSelectedNumber(WelcomeCountryTypeEnum type, bool value)
        {
            InterfacesResolver.Resolve<IPreferencesHandler>().Set(GetKeyForNumberOrSelected(type), value);
        }


        public static bool GetFlag(WelcomeCountryTypeEnum type, string phoneNumber)
        {
            return InterfacesResolver.Resolve<IPreferencesHandler>().GetBoolean(GetKeyForNumberOrSelected(type, phoneNumber), false);
        }

        public static void SetFlag(WelcomeCountryTypeEnum type, string phoneNumber, bool value)
        {
            InterfacesResolver.Resolve<IPreferencesHandler>().Set(GetKeyForNumberOrSelected(type, phoneNumber), value);
        }

        private static string GetDefaultNumber()
        {
            // The default number is stored under "default_number" followed by the user_last_cf
            // value. When that value is null, the key is just "default_number".
            return InterfacesResolver.Resolve<IPreferencesHandler>().GetString("default_number" + InterfacesResolver.Resolve<IPreferencesHandler>().GetString("user_last_cf", null), null);
        }

        public static void SetCountriesPreferences()
        {
            var flagKeys = backupFlags?.Keys;
            if (flagKeys != null && backupFlags != null)
                foreach (var key in flagKeys)
                    InterfacesResolver.Resolve<IPreferencesHandler>().Set(key, backupFlags[key]);
        }

        public static void BackupFlags()
        {
            var list = UserSimLogic.Instance.Get();
            if (list != null)
            {
                var dict = new Dictionary<string, bool>();
                foreach (var sim in list)
                {
                    // SIMs without a number are skipped. Two SIMs with the same number produce the
                    // same key, so dict.Add throws and backupFlags keeps its previous contents.
                    if (sim != null && sim.PhoneNumber != null)
                        foreach (var country in SupportedCountries)
                            dict.Add(GetKeyForNumberOrSelected(country, sim.PhoneNumber), GetFlag(country, sim.PhoneNumber));
                }

                backupFlags = dict;
            }
        }

        private static string GetKeyForNumberOrSelected(WelcomeCountryTypeEnum type, string phoneNumber = null)
        {
            // Example: a type with RawValue R and phone number P gives the key "R_P". With no
            // phoneNumber, the selected SIM's number is used instead.
            return type.RawValue() + "_" + (phoneNumber ?? UserSimLogic.Instance.SelectedSim?.PhoneNumber ?? GetDefaultNumber());
        }
    }
}
