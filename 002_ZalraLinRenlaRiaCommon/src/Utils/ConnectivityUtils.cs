/*
 * Answers connectivity questions and builds a diagnostic text of the device's addresses. The
 * availability checks query the IConnectivity service from InterfacesResolver, so the resolver
 * must be initialized first. GetPrivateIp scans the network interfaces, picks one local IPv4
 * address and rewrites the static stringListPrivateIp as a side effect. GetIpList relies on that
 * side effect and then appends the public address fetched over HTTP. The IP lookups return "Error:
 * No Connection" for the failures they catch.
 */
using System;
using Xamarin.Essentials.Interfaces;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Linq;

namespace ZalraLin.RenlaRia.Common.Utils
{
    public static class ConnectivityUtils
    {
        #region ANDROID Wifi or Mobile Data identification chars

        /// <summary>
        /// Interfaces are classified by a substring match on NetworkInterface.Description, and the
        /// Android and iOS markers are both checked on every platform.
        /// </summary>
        private const string INTERFACE_DATA_CONNECTION_ANDROID = "rmnet";
        private const string INTERFACE_WIFI_ANDROID = "wlan";

        #endregion

        #region IOS Wifi or Mobile Data identification chars

        private const string INTERFACE_DATA_CONNECTION_IOS = "pdp_ip0";
        private const string INTERFACE_WIFI_IOS = "en0";

        #endregion

        /// <summary>
        /// Each GetPrivateIp call rebuilds this field as lines of the form "inf:
        /// &lt;description&gt; address: &lt;ip&gt;", or sets it to the error text on failure.
        /// </summary>
        private static string stringListPrivateIp;

        #region Wi-Fi or Mobile Data are available
        /// <summary>
        /// Returns true whenever WiFi is among the current connection profiles, even if that link
        /// has no internet access.
        /// </summary>
        public static bool IsWifiAvailable()
        {
            var connectvity = InterfacesResolver.Resolve<IConnectivity>();
            return connectvity.ConnectionProfiles.Contains(Xamarin.Essentials.ConnectionProfile.WiFi);
        }

        /// <summary>
        /// Only full internet access counts; constrained or local-only access returns false.
        /// </summary>
        public static bool IsInternetConnectionAvailable()
        {
            var connections = InterfacesResolver.Resolve<IConnectivity>();
            return connections.NetworkAccess == Xamarin.Essentials.NetworkAccess.Internet;
        }
        #endregion

        #region Getting ipList

        public static string GetPrivateIp()
        {
            string ipAddressListToReturn = string.Empty;
            try
            {
                // The field is cleared first because the loop appends with +=, so lines from an
                // earlier call would otherwise pile up.
                stringListPrivateIp = string.Empty;
                
                UnicastIPAddressInformation mobileIpAddress = null;
                UnicastIPAddressInformation wifiIpAddress = null;
                foreach (NetworkInterface networkIntf in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (networkIntf.Supports(NetworkInterfaceComponent.IPv4))
                    {
                        #region Android Identification
                        // The mobile test runs first, so a description that matches both a mobile
                        // and a WiFi marker is treated as mobile only.
                        if (networkIntf.Description.Contains(INTERFACE_DATA_CONNECTION_ANDROID) || networkIntf.Description.Contains(INTERFACE_DATA_CONNECTION_IOS))
                        {
                            foreach (UnicastIPAddressInformation ip in networkIntf.GetIPProperties().UnicastAddresses)
                            {
                                if (ip.Address.AddressFamily == AddressFamily.InterNetwork)
                                {
                                    mobileIpAddress = ip;
                                    stringListPrivateIp += "inf: " + networkIntf.Description + " address: " + ip.Address.ToString() + "\n";
                                }
                            }
                        }
                        else if (networkIntf.Description.Contains(INTERFACE_WIFI_ANDROID) || networkIntf.Description.Contains(INTERFACE_WIFI_IOS))
                        {
                            foreach (UnicastIPAddressInformation ip in networkIntf.GetIPProperties().UnicastAddresses)
                            {
                                if (ip.Address.AddressFamily == AddressFamily.InterNetwork)
                                {
                                    wifiIpAddress = ip;
                                    stringListPrivateIp += "inf: " + networkIntf.Description + " address: " + ip.Address.ToString() + "\n";
                                }
                            }
                        }
                        #endregion
                    }
                }

                if (mobileIpAddress != null)
                {
                    ipAddressListToReturn = mobileIpAddress.Address.ToString();
                }
                else if (wifiIpAddress != null)
                {
                    ipAddressListToReturn = wifiIpAddress.Address.ToString();
                }
            }
            catch(Exception ex)
            {
                // Any exception discards the partial list and returns the error text in place of
                // an address.
                stringListPrivateIp = "Error: No Connection";
                return stringListPrivateIp;
            }
            return ipAddressListToReturn;
        }

        public static string GetPublicIp()
        {
            string publicIp;
            try
            {
                // Fetches the public address as plain text from an external echo service. Only
                // WebException is caught; other exceptions reach the caller.
                using (var client = new WebClient())
                {
                    publicIp = client.DownloadString("https://api.ipify.org");
                }
                return publicIp;
            }
            catch (System.Net.WebException ex)
            {
                return "Error: No Connection";
            }
        }

        public static string GetIpList()
        {
            // This call refreshes stringListPrivateIp, which the next line reads, so it must stay
            // before the concatenation.
            var ipList = ConnectivityUtils.GetPrivateIp();
            return "private ip:\n" + ConnectivityUtils.stringListPrivateIp + "****\npublic ip:\n" + ConnectivityUtils.GetPublicIp();
        }
        #endregion
    }
}
