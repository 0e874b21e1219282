// Stand-in for Xamarin.Essentials' connectivity API (the package is not served here):
// answers from this machine's own network interfaces.
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;

namespace Xamarin.Essentials
{
    public enum NetworkAccess { Unknown, None, Local, ConstrainedInternet, Internet }

    public enum ConnectionProfile { Unknown, Bluetooth, Cellular, Ethernet, WiFi }
}

namespace Xamarin.Essentials.Interfaces
{
    public interface IConnectivity
    {
        NetworkAccess NetworkAccess { get; }
        IEnumerable<ConnectionProfile> ConnectionProfiles { get; }
    }
}

namespace Xamarin.Essentials.Implementation
{
    public class ConnectivityImplementation : Interfaces.IConnectivity
    {
        /// <summary>
        /// NetworkAccess here is only Internet or None; Xamarin.Essentials can also report Local or
        /// ConstrainedInternet.
        /// </summary>
        private static IEnumerable<NetworkInterface> Up =>
            NetworkInterface.GetAllNetworkInterfaces().Where(n => n.OperationalStatus == OperationalStatus.Up || n.NetworkInterfaceType == NetworkInterfaceType.Loopback);

        // The backend stand-in is on this machine, so an interface that is up (loopback too) reaches it.
        public NetworkAccess NetworkAccess => Up.Any() ? NetworkAccess.Internet : NetworkAccess.None;

        public IEnumerable<ConnectionProfile> ConnectionProfiles =>
            Up.Select(n => n.NetworkInterfaceType switch
            {
                NetworkInterfaceType.Wireless80211 => ConnectionProfile.WiFi,
                NetworkInterfaceType.Ethernet => ConnectionProfile.Ethernet,
                NetworkInterfaceType.Wwanpp or NetworkInterfaceType.Wwanpp2 => ConnectionProfile.Cellular,
                _ => ConnectionProfile.Unknown
            }).Distinct().ToList();
    }
}
