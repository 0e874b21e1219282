/*
 * Lists the access alerts of the type given in the intent. For Login, the user's one login alert
 * from UserInfoLogic is shown, or nothing when it is null. For any other type, every SIM alert
 * from UserSimAlertLogic is shown, cast to UserAlert. The list is read once in OnCreate and bound
 * to a RecyclerView through the nested AlertsAdapter, which hands each alert and the type to an
 * AccessAlertHolder.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UsersActivities.Holders;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Enumerators;
using ZalraLin.RenlaRia.Common.Models;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities
{
    // The alerts of one type ("alert_type"): the sign-in alert of the user, or the alert of each SIM for the other operations.
    [Activity(Theme = "@style/AppTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class AccessAlertManagementActivity : BaseUserActivity
    {
        private AlertTypeEnum alertType;

        protected override string ToolbarTitle => GetString(alertType == AlertTypeEnum.Login ? Resource.String.alert_access_login : Resource.String.alert_access_other_operations);

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Read before anything else because ToolbarTitle depends on it. A missing extra falls
            // back to Login.
            alertType = (AlertTypeEnum)Intent.GetIntExtra("alert_type", (int)AlertTypeEnum.Login);
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_access_alert_management);
            InitToolbarComponents();
            AddBackToolbarIcon();

            // The single login alert is wrapped in an array and filtered, so a null LoginAlert
            // gives an empty list instead of a null row.
            var alerts = alertType == AlertTypeEnum.Login
                ? new[] { UserInfoLogic.Instance.GetMe().LoginAlert }.Where(e => e != null)
                : UserSimAlertLogic.Instance.Get().Cast<UserAlert>();
            var list = FindViewById<RecyclerView>(Resource.Id.rvAlerts);
            list.SetLayoutManager(new LinearLayoutManager(this));
            // ToList takes a snapshot. Nothing later refreshes the adapter, so the list stays as
            // read here.
            list.SetAdapter(new AlertsAdapter(this, alerts.ToList(), alertType));
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                // Home finishes the activity directly instead of going through OnBackPressed.
                Finish();
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Uses one view type. Each row binds its alert together with the page's alert type, which
        /// is shared by every row.
        /// </summary>
        private class AlertsAdapter : RecyclerView.Adapter
        {
            private readonly BaseRenlaRiaActivity activity;
            private readonly List<UserAlert> alerts;
            private readonly AlertTypeEnum alertType;

            public AlertsAdapter(BaseRenlaRiaActivity activity, List<UserAlert> alerts, AlertTypeEnum alertType)
            {
                this.activity = activity;
                this.alerts = alerts;
                this.alertType = alertType;
            }

            public override int ItemCount => alerts.Count;

            public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType) =>
                new AccessAlertHolder<UserAlert>(activity.LayoutInflater.Inflate(Resource.Layout.access_alert_item, parent, false));

            public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position) =>
                ((AccessAlertHolder<UserAlert>)holder).RefreshData(alerts[position], activity, alertType);
        }
    }
}
