// Stand-in for Android services, notifications and push messages (Android.App.Service, PendingIntent, NotificationCompat,
// Firebase Cloud Messaging, ShortcutBadger): notifications are kept for the host to print and open; a push message
// goes to the app's FirebaseMessagingService; the first token of a device is announced to it through OnNewToken.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Content;
using StandIn;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ServiceAttribute : Attribute
    {
        public bool Exported { get; set; }
        public bool Enabled { get; set; } = true;
        public string Permission { get; set; }
        public string Label { get; set; }
    }

    public enum StartCommandResult { NotSticky = 2, Sticky = 1 }
    [Flags] public enum StartCommandFlags { Redelivery = 1, Retry = 2 }

    public class Service : Context
    {
        public virtual void OnCreate() { }
        public virtual void OnDestroy() { }
        public virtual Android.OS.IBinder OnBind(Intent intent) => null;
        public virtual StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId) => StartCommandResult.NotSticky;
        public void StartForeground(int id, Notification notification) { }
        public void StopForeground(bool removeNotification) { }
        /// <summary>
        /// Does nothing here, whereas Android stops the service; StartForeground and StopForeground
        /// above are no-ops too.
        /// </summary>
        public void StopSelf() { }
    }

    // The host keeps no notification settings: a channel is only its id.
    public enum NotificationImportance { Low = 2, Default = 3, High = 4 }
    public class NotificationChannel : Java.Lang.Object { public NotificationChannel(string id, string name, NotificationImportance importance) { } }
    public class NotificationManager : Java.Lang.Object { public void CreateNotificationChannel(NotificationChannel channel) { } }

    [Flags] public enum PendingIntentFlags { UpdateCurrent = 0x8000000, Immutable = 0x4000000, CancelCurrent = 0x10000000 }

    // An intent to start later: opening a notification, or a widget's button.
    public class PendingIntent : Java.Lang.Object
    {
        internal Intent Intent { get; private set; }
        internal Context Context { get; private set; }
        /// <summary>
        /// Request code and flags are ignored, and each call gives a new object, whereas Android
        /// reuses a matching pending intent and applies the flags to it.
        /// </summary>
        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent { Intent = intent, Context = context };
        public static PendingIntent GetBroadcast(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent { Intent = intent, Context = context };
        public static PendingIntent GetService(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent { Intent = intent, Context = context };
        /// <summary>
        /// The kind it was made with is not kept: a service pending intent, or one whose intent
        /// names no receiver, is sent by StartActivity, unlike Android.
        /// </summary>
        internal void Send()
        {
            if (Intent.ComponentType != null && typeof(BroadcastReceiver).IsAssignableFrom(Intent.ComponentType)) Context.SendBroadcast(Intent);
            else Context.StartActivity(Intent);
        }
    }

    public class Notification : Java.Lang.Object
    {
        public Notification() { }
        internal string Title, Text;
        internal PendingIntent ContentIntent;
        public override string ToString() => Title + " - " + Text;
    }
}

namespace AndroidX.Core.App
{
    public static class NotificationCompat
    {
        public class Builder
        {
            readonly Android.App.Notification n = new Android.App.Notification();
            public Builder(Context context, string channelId) { }
            public Builder SetSmallIcon(int icon) => this;
            public Builder SetContentTitle(string title) { n.Title = title; return this; }
            public Builder SetContentText(string text) { n.Text = text; return this; }
            public Builder SetNumber(int number) => this;
            public Builder SetStyle(Style style) => this;
            public Builder SetAutoCancel(bool autoCancel) => this;
            public Builder SetContentIntent(Android.App.PendingIntent intent) { n.ContentIntent = intent; return this; }
            /// <summary>
            /// Returns the builder's single notification on every call, so later setter calls
            /// change notifications already built, whereas Android's Build makes a new one each
            /// time.
            /// </summary>
            public Android.App.Notification Build() => n;
        }

        public abstract class Style : Java.Lang.Object { }
        public class BigTextStyle : Style { public BigTextStyle BigText(string text) => this; }
    }

    public partial class NotificationManagerCompat
    {
        /// <summary>
        /// The id is ignored: each call adds another notification, whereas Android replaces an
        /// earlier one posted with the same id.
        /// </summary>
        public void Notify(int id, Android.App.Notification notification) => Notifications.Post(notification);
    }
}

namespace Firebase.Messaging
{
    public class RemoteMessage : Java.Lang.Object
    {
        public RemoteMessage(string messageId, IDictionary<string, string> data) { MessageId = messageId; Data = data; }
        public string MessageId { get; }
        public IDictionary<string, string> Data { get; }
    }

    public class FirebaseMessagingService : Android.App.Service
    {
        public virtual void OnMessageReceived(RemoteMessage message) { }
        public virtual void OnNewToken(string token) { }
    }
}

namespace XamarinShortcutBadger
{
    // The host's launcher shows no badge.
    public static class ShortcutBadger
    {
        public static bool ApplyCount(Context context, int badgeCount) => false;
    }
}

namespace StandIn
{
    public static class Notifications
    {
        public static readonly List<string> Posted = new List<string>();
        static readonly List<Android.App.Notification> shown = new List<Android.App.Notification>();

        internal static void Post(Android.App.Notification n) { lock (Posted) { Posted.Add(n.ToString()); shown.Add(n); } }

        // Opens the latest notification: its intent starts, and it goes away.
        public static bool OpenLatest()
        {
            Android.App.Notification n;
            lock (Posted) { n = shown.LastOrDefault(); if (n != null) shown.Remove(n); }
            n?.ContentIntent?.Send();
            return n != null;
        }

        // A push message from Firebase: title, body and click_action, for the app's messaging service.
        public static void Push(string messageId, string clickAction, string text) => Device.Post(() =>
        {
            var data = new Dictionary<string, string> { ["title"] = text, ["body"] = text, ["click_action"] = clickAction };
            foreach (var service in Services<Firebase.Messaging.FirebaseMessagingService>()) service.OnMessageReceived(new Firebase.Messaging.RemoteMessage(messageId, data));
        });

        internal static IEnumerable<T> Services<T>() where T : Android.App.Service =>
            Device.App.GetTypes().Where(t => t.IsSubclassOf(typeof(T)) && !t.IsAbstract).Select(t => { var s = (T)Activator.CreateInstance(t); s.OnCreate(); return s; }).ToList();

        // The device's token is made once; the app's messaging service hears of it then.
        internal static string Token()
        {
            var file = Path.Combine(Device.DataDir, "fcm-token");
            if (File.Exists(file)) return File.ReadAllText(file);
            var token = "fcm-" + Guid.NewGuid().ToString("N").Substring(0, 16);
            Directory.CreateDirectory(Device.DataDir);
            File.WriteAllText(file, token);
            Device.Post(() => { foreach (var service in Services<Firebase.Messaging.FirebaseMessagingService>()) service.OnNewToken(token); });
            return token;
        }
    }
}

namespace Android.Telephony.Euicc
{
    // The host's eUICC: enabled; a download goes to the system, which the host prints as sent.
    public class EuiccManager : Java.Lang.Object
    {
        public bool IsEnabled => true;
        /// <summary>
        /// The callback intent is never sent and switchAfterDownload is ignored, whereas Android
        /// reports the download result through the callback intent.
        /// </summary>
        public void DownloadSubscription(DownloadableSubscription subscription, bool switchAfterDownload, Android.App.PendingIntent callbackIntent)
        {
            lock (Device.Sent) Device.Sent.Add("euicc download " + subscription.EncodedActivationCode);
        }
    }

    public class DownloadableSubscription : Java.Lang.Object
    {
        public string EncodedActivationCode { get; private set; }
        public static DownloadableSubscription ForActivationCode(string code) => new DownloadableSubscription { EncodedActivationCode = code };
    }
}

namespace Android.OS
{
    public interface IBinder { }
}

namespace Android.Widget
{
    // A view tree described for another process (the launcher): the layout, then the texts, clicks and list adapters set on it.
    public class RemoteViews : Java.Lang.Object
    {
        readonly int layoutId;
        readonly List<(int id, string text)> texts = new List<(int, string)>();
        readonly Dictionary<int, Android.App.PendingIntent> clicks = new Dictionary<int, Android.App.PendingIntent>();
        readonly Dictionary<int, Intent> adapters = new Dictionary<int, Intent>();

        public RemoteViews(string packageName, int layoutId) { this.layoutId = layoutId; }
        public void SetTextViewText(int viewId, string text) { texts.RemoveAll(t => t.id == viewId); texts.Add((viewId, text)); }
        public void SetOnClickPendingIntent(int viewId, Android.App.PendingIntent pendingIntent) => clicks[viewId] = pendingIntent;
        /// <summary>
        /// This is a no-op here, as are SetEmptyView and SetViewVisibility below: item clicks in
        /// lists get no template, and views set hidden still appear.
        /// </summary>
        public void SetPendingIntentTemplate(int viewId, Android.App.PendingIntent pendingIntent) { }
        public void SetRemoteAdapter(int viewId, Intent intent) => adapters[viewId] = intent;
        public void SetEmptyView(int viewId, int emptyViewId) { }
        public void SetViewVisibility(int viewId, Android.Views.ViewStates visibility) { }

        // As the launcher shows it: the layout's name, the texts, the rows of its lists.
        public override string ToString()
        {
            var lines = new List<string> { AppResources.Name(layoutId) };
            lines.AddRange(texts.Select(t => "  " + AppResources.Name(t.id) + " \"" + t.text + "\""));
            foreach (var (listId, intent) in adapters)
            {
                var service = (RemoteViewsService)Activator.CreateInstance(intent.ComponentType);
                var factory = service.OnGetViewFactory(intent);
                factory.OnCreate();
                factory.OnDataSetChanged();
                for (int i = 0; i < factory.Count; i++) lines.Add("  " + AppResources.Name(listId) + "[" + i + "] " + factory.GetViewAt(i).ToString().Replace("\n  ", " "));
            }
            return string.Join("\n", lines);
        }

        internal Android.App.PendingIntent Click(string idName) => clicks.FirstOrDefault(c => AppResources.Name(c.Key) == idName).Value;
    }

    public abstract class RemoteViewsService : Android.App.Service
    {
        public abstract IRemoteViewsFactory OnGetViewFactory(Intent intent);

        public interface IRemoteViewsFactory
        {
            int Count { get; }
            bool HasStableIds { get; }
            RemoteViews LoadingView { get; }
            int ViewTypeCount { get; }
            long GetItemId(int position);
            RemoteViews GetViewAt(int position);
            void OnCreate();
            void OnDataSetChanged();
            void OnDestroy();
        }
    }
}

namespace StandIn
{
    // The host's home screen: one widget of each of the app's widget providers; the latest views of each are printed.
    public static class Widgets
    {
        public static readonly List<string> Updated = new List<string>();
        static readonly Dictionary<int, Android.Widget.RemoteViews> views = new Dictionary<int, Android.Widget.RemoteViews>();

        internal static List<Type> Providers => Device.App.GetTypes().Where(t => t.IsSubclassOf(typeof(Android.Appwidget.AppWidgetProvider)) && !t.IsAbstract).OrderBy(t => t.Name).ToList();

        internal static int[] Ids(string providerName) => Providers.Select((t, i) => (t, i)).Where(p => p.t.Name == providerName || p.t.FullName == providerName).Select(p => p.i + 1).ToArray();

        internal static void Update(int[] ids, Android.Widget.RemoteViews remoteViews)
        {
            lock (Updated)
                foreach (var id in ids)
                {
                    views[id] = remoteViews;
                    Updated.Add(Providers[id - 1].Name + " " + remoteViews);
                }
        }

        // A tap on a view of a placed widget: its pending intent is sent.
        public static bool Tap(string idName)
        {
            Android.App.PendingIntent click;
            lock (Updated) click = views.Values.Select(v => v.Click(idName)).FirstOrDefault(c => c != null);
            click?.Send();
            return click != null;
        }
    }
}
