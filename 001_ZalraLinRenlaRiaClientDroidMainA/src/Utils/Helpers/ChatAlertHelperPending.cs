// Until issue 6 (top-up) brings them into the build: the sections ChatAlertHelper names, as bare
// types. Delete this file when those classes join (their own files then define them).
namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.Recharge.Dashboard { public class RechargeDashboardFragment : AndroidX.Fragment.App.Fragment { } }
namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.Recharge.Tabs.Single.Pin { public class RechargePinFragment : AndroidX.Fragment.App.Fragment { } }
namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.Recharge.Tabs.Automatic { public class RechargeAutomaticFragment : AndroidX.Fragment.App.Fragment { } }
