/*
 * Bundles a popup's header, body, button title, confirm callback and optional extras into one
 * PopupObject. Create is shorthand for the constructor and uses the same defaults: empty subtitle
 * and checkbox label, and null external links.
 */
using System;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.GenericPopUp;

namespace ZalraLin.RenlaRia.Common.Utils
{
    public static class PopupObjectUtility
    {
        /// <summary>
        /// The confirm action is stored as given and may be null; nothing here invokes it.
        /// </summary>
        public static PopupObject Create(string header, string body, string buttonTitle, Action confirmAction, string subtitle = "", string checkboxLabel = "", GenericPopUpDto.ExternalLink[] externalLinks = null)
        {
            return new PopupObject(header, body, buttonTitle, confirmAction, subtitle, checkboxLabel, externalLinks);
        }

        public class PopupObject
        {
            /// <summary>
            /// The fields are public and mutable, so any holder of the object can change the texts
            /// or replace ConfirmAction after creation.
            /// </summary>
            public string Header;
            public string Body;
            public string ButtonTitle;
            public Action ConfirmAction;
            public string Subtitle;
            public string CheckboxLabel;
            public GenericPopUpDto.ExternalLink[] ExternalLinks;

            public PopupObject(string header, string body, string buttonTitle, Action confirmAction, string subtitle = "", string checkboxLabel = "", GenericPopUpDto.ExternalLink[] externalLinks = null)
            {
                Header = header;
                Body = body;
                ButtonTitle = buttonTitle;
                ConfirmAction = confirmAction;
                Subtitle = subtitle;
                CheckboxLabel = checkboxLabel;
                ExternalLinks = externalLinks;
            }
        }
    }
}
