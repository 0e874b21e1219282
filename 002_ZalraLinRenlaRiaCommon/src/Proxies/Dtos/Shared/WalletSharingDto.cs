/*
 * Groups the main SIM entry and the secondary SIMs entry for wallet sharing; each entry is a label
 * with a list of strings.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared
{

    public class WalletSharingDto
    {
        [JsonProperty(PropertyName = "simPrincipale")]
        public WalletSharingSimDto SimPrincipale { get; set; }

        [JsonProperty(PropertyName = "simSecondarie")]
        public WalletSharingSimDto SimSecondarie { get; set; }

    }
}
