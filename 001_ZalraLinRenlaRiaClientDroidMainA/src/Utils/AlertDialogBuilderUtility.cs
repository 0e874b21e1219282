/*
 * Holds two string constants, "IP" and "Ok", for dialog building.
 */
namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils {
public static class AlertDialogBuilderUtility {

        public const string STR_IP = "IP";
        public const string STR_OK = "Ok";


}
}
