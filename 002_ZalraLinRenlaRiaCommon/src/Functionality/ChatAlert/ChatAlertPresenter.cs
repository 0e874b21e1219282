/*
 * Builds the pre-chat data for a chat widget and opens the chat page. VivoChatUtils.GenerateUrl
 * collects the user's first name, email contact and first SIM number. It adds fixed fields and the
 * chosen category, then serialises them with Json.NET as a one-element array. GetUrlChat
 * URL-encodes that JSON and appends it to a base URL. ChatAlertPresenter forwards GenerateUrl and
 * opens UserSimLogic's chat URL in the view's web view.
 */
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Models;
using ZalraLin.RenlaRia.Common.Utils.Vivocha;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace ZalraLin.RenlaRia.Common.Functionality.ChatAlert
{
    public class ChatAlertPresenter
    {
        private IChatAlertView view;

        public ChatAlertPresenter(IChatAlertView view)
        {
            this.view = view;
        }

        /// <summary>
        /// Returns JSON text, not a URL; VivoChatUtils.GetUrlChat is the method that appends it to
        /// a link.
        /// </summary>
        public string GenerateUrl(string category)
        {
            return VivoChatUtils.GenerateUrl(category);
        }

        public void OpenChatbot()
        {
            // UrlChat is used as-is, so no category data is added here.
            string url = UserSimLogic.Instance.UrlChat;
            this.view.OpenWebView(url);
        }

    }

    public static class VivoChatUtils
    {  
        public static string GenerateUrl(string category)
        {
            // The result serialises as a JSON array with exactly one object, which holds name,
            // desc and the data list.
            var template = new VivochaTemplateChat[1];
            var me = UserInfoLogic.Instance.GetMe();

            string email = string.Empty;
            string telephone = string.Empty;

            UserContact VivochaEmail = null;

            // With no current user, the email stays empty and the name field serialises as null.
            if(me != null)
            {
                // The key match is exact and case-sensitive, and the first contact keyed "email"
                // wins.
                VivochaEmail = me.Contacts.Where(q => q.Key.Equals("email")).FirstOrDefault();

            }
            if (VivochaEmail != null)
            {
                email = VivochaEmail.Value;
            }
            
            // Only the first SIM returned is used; if there are none, the phone field is an empty
            // string.
            var usr = UserSimLogic.Instance.Get().ToArray().FirstOrDefault();
            if (usr != null)
            {
                telephone = usr.PhoneNumber;  
            }

            // Entries go into the data array in the order they are added below.
            VivochaTemplateChat json = new VivochaTemplateChat();
            List<VivochaTemplateChat.Template> list = new List<VivochaTemplateChat.Template>();

            VivochaTemplateChat.Template vivochaName = new VivochaTemplateChat.Template
            {
                desc = "name",
                editable = false,
                name = "name",
                type = "nickname",
                uhidden = false,
                value = me?.FirstName,
                visible = true
            };

            list.Add(vivochaName);

            // @checked is the C# escape for a reserved word; Json.NET writes it as "checked". This
            // entry leaves uhidden unset.
            VivochaTemplateChat.Template vivochachecked = new VivochaTemplateChat.Template
            {
                @checked = true,
                desc = "gia_cliente",
                editable = false,
                name = "gia_cliente",
                type = "checkbox",
                value = "true",
                visible = true
            };
            list.Add(vivochachecked);

            VivochaTemplateChat.Template vivochaDropdownMenu = new VivochaTemplateChat.Template
            {
                desc = "categoria",
                editable = false,
                name = "categoria",
                type = "dropdown",
                uhidden = false,
                value = category,
                visible = true
            };
            list.Add(vivochaDropdownMenu);

            VivochaTemplateChat.Template vivochaEmail = new VivochaTemplateChat.Template
            {
                desc = "email",
                editable = false,
                name = "email",
                type = "email",
                uhidden = false,
                value = email,
                visible = true
            };
            list.Add(vivochaEmail);

            VivochaTemplateChat.Template vivachaAppPlatform = new VivochaTemplateChat.Template
            {
                desc = "canale",
                editable = false,
                name = "canale",
                type = "text",
                uhidden = false,
                value = "app",
                visible = true
            };
            list.Add(vivachaAppPlatform);

            VivochaTemplateChat.Template vivochaTelephoneNumber = new VivochaTemplateChat.Template
            {
                desc = "telefono",
                editable = false,
                name = "numero_telefono",
                type = "text",
                uhidden = false,
                value = telephone,
                visible = true
            };
            list.Add(vivochaTelephoneNumber);

            json.desc = "Lasciami+i+tuoi+dati";
            json.name = "data_anchored";
            json.data = list;

            template[0] = json;

            return Newtonsoft.Json.JsonConvert.SerializeObject(template);
        }

        /// <summary>
        /// Nothing is inserted between url and the value, so url must already end where the encoded
        /// JSON belongs. UrlEncode escapes the JSON's quotes, braces and brackets for use in the
        /// URL.
        /// </summary>
        public static string GetUrlChat(string url, string category)
        {
            string urlenconded = GenerateUrl(category);
            url = url + WebUtility.UrlEncode(urlenconded);
            return url;
        }

    }
}
