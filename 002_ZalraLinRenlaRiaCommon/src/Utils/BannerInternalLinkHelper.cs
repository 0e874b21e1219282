/*
 * Maps banner link text to an in-app destination. Every input, "sezione evolution" or any other
 * text including null, resolves to SimEvolution, so getViewController always returns the
 * SimEvolution storyboard name and GetActivity always returns 8.
 */
using ZalraLin.RenlaRia.Common.Enumerators;

namespace ZalraLin.RenlaRia.Common.Utils
{
    public class BannerInternalLinkHelper
    {
        public static BannerInternalLinkEnum GetBannerInternalLink(string link)
        {
            switch (link)
            {
                case "sezione evolution":
                    return BannerInternalLinkEnum.SimEvolution;
            }
            return BannerInternalLinkEnum.SimEvolution;
        }
        public static string getViewController(string link) {
            var bannerCase = GetBannerInternalLink(link);
            return "Storyboard_SimEvolution";
        }
        public static int GetActivity(string link)
        {
            var bannerCase = GetBannerInternalLink(link);
            return 8;
        }
    }
}
