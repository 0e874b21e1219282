/*
 * Classifies deep-link URLs by substring and remembers the last eSIM link so its trailing code can
 * be read later. GetShortLinkEsim depends on GetDeepLinkSection having seen an eSIM URL first;
 * until then it returns an empty string.
 */
using System;
using ZalraLin.RenlaRia.Common.Enumerators;

namespace ZalraLin.RenlaRia.Common.Utils
{
    public class DeepLinkUtility
    {
        /// <summary>
        /// Shared static state, overwritten each time a URL is classified as ESIM.
        /// </summary>
        private static string lastUrlEsim = string.Empty;

        public DeepLinkUtility()
        {
        }

        /// <summary>
        /// The checks run in order, so a URL containing both "/deeplink/chat" and "/esim" is
        /// reported as CHAT and leaves lastUrlEsim unchanged. Null or empty input yields NONE.
        /// </summary>
        public static DeepLinkTypeEnum GetDeepLinkSection(string url)
        {
            if (!string.IsNullOrEmpty(url))
            {
                if (url.Contains("/deeplink/chat"))
                {
                    return DeepLinkTypeEnum.CHAT;
                }
                else if (url.Contains("/deeplink/offerte_attivabili"))
                {
                    return DeepLinkTypeEnum.OFFERTE_ATTIVABILI;
                }
                else if (url.Contains("/esim"))
                {
                    lastUrlEsim = url;
                    return DeepLinkTypeEnum.ESIM;
                }
            }
            return DeepLinkTypeEnum.NONE;
        }

        public static string GetShortLinkEsim()
        {
            // Returns everything after the first "/esim/", query string included:
            // "app/esim/ABC123?x=1" gives "ABC123?x=1". A URL that matched "/esim" but lacks the
            // trailing slash gives an empty string.
            var textToFind = "/esim/";
            var indexOfpath = lastUrlEsim.IndexOf(textToFind);
            if (indexOfpath < 0) return string.Empty;
            return lastUrlEsim.Substring(indexOfpath + textToFind.Length);
        }

        static string GetParam(string query, string id)
        {
            var res = query.IndexOf(id);
            if (res > 0)
            {
                var sub = query.Substring(res + id.Length + 1);
                int index = sub.IndexOf('&');
                if (index > 0)
                {
                    return sub.Substring(0, index);
                }
                return sub;
            }
            return string.Empty;
        }
    }
}
