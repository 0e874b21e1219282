using System;
using System.IO;
using Xunit;

namespace RenlaRia.Tests
{
    /// <summary>
    /// The app on the host stand-in, on a freshly installed device, against the backend stand-in.
    /// </summary>
    public class App
    {
        public readonly AndroidHost.Host Host = new AndroidHost.Host();
        public string Screen;

        public App()
        {
            // Reading State starts the backend once, with its configuration variable set, before
            // the host starts the app. The app's first requests depend on it being up.
            _ = Backend.State;
            // Each App gets its own empty data directory, which is what makes every instance a
            // fresh install. The GUID keeps directories from earlier runs or other instances
            // apart.
            StandIn.Device.DataDir = Path.Combine(Path.GetTempPath(), "renlaria-test-" + Guid.NewGuid().ToString("N"));
            Screen = Host.Start();
        }

        /// <summary>
        /// Screen is updated after every command, and only the last command's screen is returned.
        /// </summary>
        public string Run(params string[] commands)
        {
            foreach (var command in commands)
                Screen = Host.Run(command);
            return Screen;
        }

        /// <summary>Accepts the terms, privacy and chat consent of the first start: the login screen.</summary>
        public App ToLogin()
        {
            // The taps follow the first-start pages in the order they appear. On each page the
            // checkbox is tapped before the accept button it goes with.
            Run("tap cbPrivacyAccept", "tap btPrivacyAccept", "tap cbPrivacyAccept", "tap btPrivacyAccept", "tap cbPrivacyConsent", "tap btPrivacyAccept");
            Assert.Contains("== LoginActivity", Screen);
            return this;
        }

        /// <summary>Starts the app's activity (its name under MainApp) from the current screen, with the extras its opener puts.</summary>
        public string Open(string activity, Action<Android.Content.Intent> extras = null)
        {
            // throwOnError is true, so a misspelled activity name fails here instead of yielding a
            // null type.
            var type = StandIn.Device.App.GetType("ZalraLin.RenlaRia.Client.Droid.MainApp." + activity, true);
            var intent = new Android.Content.Intent(StandIn.Device.Top, type);
            extras?.Invoke(intent);
            // The start is posted to the device rather than called from the test thread. The
            // following "screen" command returns what it drew.
            StandIn.Device.Post(() => StandIn.Device.Top.StartActivity(intent));
            return Run("screen");
        }

        /// <summary>Signs in the seeded user: the dashboard.</summary>
        public App SignedIn(bool rememberMe = false)
        {
            ToLogin().Run("type etUsername " + Backend.Username, "type etPassword " + Backend.Password);
            if (rememberMe) Run("tap cbRememberMe");
            Run("tap btLogin");
            if (rememberMe) Run("tap button2"); // "Ricordami" offers the fingerprint sign-in: not now
            Assert.Contains("== MainActivity", Screen);
            // The dashboard's tour of a new device: its steps are dismissed as the user does, once; Screen keeps all they drew.
            var seen = Screen;
            while (Screen.Contains("btTourGuideOk")) seen += Run("tap btTourGuideOk");
            Screen = seen;
            return this;
        }
    }
}
