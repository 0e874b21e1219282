/*
 * Builds the prefilled form data for the chat. It reads the current user's first name and "email"
 * contact and the first stored SIM's phone number, then packs them into one template with the
 * category and fixed values. The template is serialized as a one-element JSON array, and
 * GetUrlChat URL-encodes that JSON onto a base address. A null user, a missing "email" contact or
 * no SIM leaves the matching value empty or null, so no exception is raised for those cases.
 */
using ZalraLin.RenlaRia.Shared.Common.BusinessLogic;
using ZalraLin.RenlaRia.Shared.Common.Models;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils.Vivocha;
using System;
using System.Collections.Generic;
using System.Net;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.ChatAlert
{
    using System.Linq;
    using ZalraLin.RenlaRia.Shared.Common.Models.Enums;

    public static class VivoChatUtils
    {
        public static string GenerateUrl(string category)
        {
            // The array has exactly one slot, so the JSON is always an array with a single form
            // object.
            VivochaTemplateChat[] vivochaTemplateChatList = new VivochaTemplateChat[1];

            UserInfo userInfo = UserInfoLogic.Instance.GetMe();
            var email = string.Empty;
            var telefono = string.Empty;
            UserContact contact = null;

            if(userInfo != null)
            {
                // Matches the first contact whose Key is exactly "email" (case-sensitive); with no
                // match, email stays the empty string.
                contact = userInfo.Contacts.Where(q => q.Key.Equals("email")).FirstOrDefault();
            }

            if (contact != null)
            {
                email = contact.Value;
            }
            
            // Only the first SIM returned is used; any further SIMs are ignored.
            UserSim userSim = UserSimLogic.Instance.Get().ToArray().FirstOrDefault();
            if(userSim != null)
            {
                telefono = userSim.PhoneNumber;
            }
            

            VivochaTemplateChat vivochaTemplateChat = new VivochaTemplateChat();
            // Each template becomes one form field, and the order of the Add calls is the order of
            // the fields in the serialized "data" array.
            List<VivochaTemplateChat.Template> templateList = new List<VivochaTemplateChat.Template>();

            // nome
            VivochaTemplateChat.Template nomeTemplate = new VivochaTemplateChat.Template()
            {
                desc = "name",
                editable = false,
                name = "name",
                type = "nickname",
                uhidden = false,
                value = userInfo?.FirstName,
                visible = true
            };
            templateList.Add(nomeTemplate);

            // gia cliente
            VivochaTemplateChat.Template giaClienteTemplate = new VivochaTemplateChat.Template()
            {
                value = "true",
                @checked = true,
                desc = "gia_cliente",
                editable = false,
                name = "gia_cliente",
                type = "checkbox",
                visible = true
            };
            // This field is fixed as checked with value "true" whatever the user's data.
            templateList.Add(giaClienteTemplate);

            // categoria
            VivochaTemplateChat.Template categoriaTemplate = new VivochaTemplateChat.Template()
            {
                desc = "categoria",
                editable = false,
                name = "categoria",
                type = "dropdown",
                uhidden = false,
                value = category,
                visible = true
            };
            templateList.Add(categoriaTemplate);

            //email
            VivochaTemplateChat.Template emailTemplate = new VivochaTemplateChat.Template()
            {
                desc = "email",
                editable = false,
                name = "email",
                type = "email",
                uhidden = false,
                value = email,
                visible = true
            };
            templateList.Add(emailTemplate);

            // canale
            VivochaTemplateChat.Template canaleTemplate = new VivochaTemplateChat.Template()
            {
                desc = "canale",
                editable = false,
                name = "canale",
                type = "text",
                uhidden = false,
                value = "app",
                visible = true
            };
            // The channel is always the literal "app".
            templateList.Add(canaleTemplate);

            //telefono
            VivochaTemplateChat.Template telefonoTemplate = new VivochaTemplateChat.Template()
            {
                desc = "telefono",
                editable = false,
                name = "numero_telefono",
                type = "text",
                uhidden = false,
                value = telefono,
                visible = true
            };
            // The field is sent under the name "numero_telefono" while its desc is "telefono".
            templateList.Add(telefonoTemplate);

            // The '+' characters are literal here; because GetUrlChat encodes the whole JSON, they
            // travel as %2B rather than as spaces.
            vivochaTemplateChat.desc = "Lasciami+i+tuoi+dati";
            vivochaTemplateChat.name = "data_anchored";
            vivochaTemplateChat.data = templateList;

            vivochaTemplateChatList[0] = vivochaTemplateChat;

            // Default Newtonsoft settings are used, so property names appear exactly as declared
            // (for example "checked" from @checked), and a null first name is written as null.
            return Newtonsoft.Json.JsonConvert.SerializeObject(vivochaTemplateChatList);
        }

        /// <summary>
        /// The encoded JSON is appended with no separator, so url must already end with the query
        /// parameter prefix. For example, a JSON text beginning [{" is appended as %5B%7B%22.
        /// </summary>
        public static string GetUrlChat(string url, string category)
        {
            string json = GenerateUrl(category);
            url += WebUtility.UrlEncode(json);
            return url;
        }
    }
}
