/*
 * A dialog that lets the user pick a contact reason and then opens the chat screen with a web
 * address that carries the user's data. Each change in the radio group rebuilds url from the base
 * address plus a datacollection parameter. GenerateUrl reads the user's first name, first stored
 * email contact and first SIM phone number, adds the chosen reason's label, serializes everything
 * as a JSON array and URL-encodes it. Confirm starts VivochaActivity for a result with that url
 * and dismisses the dialog, after which any registered dismiss listener is notified.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Models;
using ZalraLin.RenlaRia.Common.Utils.Vivocha;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Net;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs
{
    public class VivochaReasonContactDialog : BaseRenlaRiaDialog
    {
        
        public const string DialogTag = "VivochaReasonContactDialog";

        #region Private members

        private const string VivochaBaseUrl = "https://n1.vivocha.com/a/renlaria/api/static/js/mhtml/?sid=YOUR_VIVOCHA_SID";

        RadioGroup radioGroup;
        RadioButton rbConfigurazione;
        RadioButton rbCoopEsterno;
        RadioButton rbRicaricare;
        RadioButton rbVantaggi;
        RadioButton rbCoopImpresa;
        RadioButton rbPromozione;
        Button btnConfirm;
        public string url;
        /// <summary>
        /// Request code for the chat activity started in BtnConfirm_Click. The result goes to the
        /// host activity, because the activity is started through Activity.
        /// </summary>
        public const int REQUEST_START_VIVOCHA = 20;
        VivochaTemplateChat[] template;

        private IDismissListener dismissListener;
        #endregion

        #region Literal properties

        protected override int ContentLayoutId => Resource.Layout.ReasonContactLayout;

        protected override string Title => (GetString(Resource.String.title_vivocha));

        #endregion

        #region Override content properties

        protected override Utils.Enumerators.RenlaRiaThemeEnum DialogTheme => Utils.Enumerators.RenlaRiaThemeEnum.Dark;

        #endregion

        #region Methods
        public static VivochaReasonContactDialog NewInstance(Context context)
        {
            var result = new VivochaReasonContactDialog(context);

            return result;
        }

        public VivochaReasonContactDialog(Context context) : base(context)
        {
        }
        #endregion
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var rootView = base.OnCreateView(inflater, container, savedInstanceState);

            radioGroup = rootView.FindViewById<RadioGroup>(Resource.Id.rgVivocha);
            rbConfigurazione = rootView.FindViewById<RadioButton>(Resource.Id.rbConfigurazione);
            rbCoopEsterno = rootView.FindViewById<RadioButton>(Resource.Id.rbCoopEsterno);
            rbRicaricare = rootView.FindViewById<RadioButton>(Resource.Id.rbRicaricare);
            rbVantaggi = rootView.FindViewById<RadioButton>(Resource.Id.rbVantaggi);
            rbCoopImpresa = rootView.FindViewById<RadioButton>(Resource.Id.rbCoopImpresa);
            rbPromozione = rootView.FindViewById<RadioButton>(Resource.Id.rbPromozione);
            btnConfirm = rootView.FindViewById<Button>(Resource.Id.btnConfirm);
            // url is reset to the base address each time the view is created, so confirming
            // without touching the radio group sends no datacollection parameter.
            url = VivochaBaseUrl;
            
            SetupComponents();

            return rootView;
        }

        public void onRadioButtonClicked(View v)
        {
            // v is the RadioGroup raised by CheckedChange, and its checked id selects the button
            // whose text becomes the reason.
            var radioButtonID = ((RadioGroup)v).CheckedRadioButtonId;
            var radioButton = ((RadioGroup)v).FindViewById(radioButtonID);
            var checkValue = ((RadioButton)radioButton).Checked;
            // The address starts again from the base on every change, so only the latest choice
            // appears in the query string.
            url = VivochaBaseUrl + "&datacollection=";
            string datacollection = GenerateUrl(radioButtonID, radioButton, checkValue);
            // UrlEncode escapes the JSON so it fits in one query value. For example, the opening
            // "[{" becomes "%5B%7B" and each double quote becomes "%22".
            url += WebUtility.UrlEncode(datacollection);
        }
        
        private string GenerateUrl(int id, View radioButton, bool isCheck)
        {

            // A fresh one-element array is made on each call. It serializes as a JSON array
            // holding one object named data_anchored with the six fields added below.
            template = new VivochaTemplateChat[1];

            var dbUserInfo = UserInfoLogic.Instance.GetMe();

            var fullName = dbUserInfo.FirstName;
            var email = string.Empty;

            // Only the first contact whose Key is exactly "email" is used. Without one, the email
            // field is sent as an empty string.
            var dbMail = dbUserInfo.Contacts.Where(q => q.Key.Equals("email")).FirstOrDefault();
            if (dbMail != null)
                email = dbMail.Value;
            var phoneNumber= string.Empty;
            // The first SIM returned by UserSimLogic supplies the phone number. With no SIM, or a
            // SIM whose number is null, an empty string is sent.
            var dbPhone = UserSimLogic.Instance.Get().ToArray().FirstOrDefault();
            if(dbPhone!=null)
                phoneNumber = dbPhone.PhoneNumber!=null?dbPhone.PhoneNumber:string.Empty;                
            var vivochaTemplateChat = new VivochaTemplateChat();

            var datas = new System.Collections.Generic.List<VivochaTemplateChat.Template>();

            string valueCategoria = string.Empty;
            // Every case does the same thing: the reason is the checked button's text. An id
            // outside these six buttons, or an unchecked button, leaves the reason empty.
            switch (id)
            {
                case Resource.Id.rbConfigurazione:
                    if (isCheck)
                        valueCategoria = ((RadioButton)radioButton).Text;
                    break;
                case Resource.Id.rbCoopEsterno:
                    if (isCheck)
                        valueCategoria = ((RadioButton)radioButton).Text;
                    break;
                case Resource.Id.rbRicaricare:
                    if (isCheck)
                        valueCategoria = ((RadioButton)radioButton).Text;
                    break;
                case Resource.Id.rbVantaggi:
                    if (isCheck)
                        valueCategoria = ((RadioButton)radioButton).Text;
                    break;
                case Resource.Id.rbCoopImpresa:
                    if (isCheck)
                        valueCategoria = ((RadioButton)radioButton).Text;
                    break;
                case Resource.Id.rbPromozione:
                    if (isCheck)
                        valueCategoria = ((RadioButton)radioButton).Text;
                    break;
            }

            // Each Template becomes one field of the serialized form: name is the field key and
            // value is the data, and every field here is sent with editable false.
            var name = new VivochaTemplateChat.Template
            {
                desc = "name",
                editable = false,
                name = "name",
                type = "nickname",
                uhidden = false,
                value = fullName,
                visible = true
            };
            datas.Add(name);

            // This field is always sent as a checked checkbox with value "true", whatever the
            // user's data.
            var gia_cliente = new VivochaTemplateChat.Template
            {
                @checked = true,
                desc = "gia_cliente",
                editable = false,
                name = "gia_cliente",
                type = "checkbox",
                value = "true",
                visible = true
            };
            datas.Add(gia_cliente);
            var categoria = new VivochaTemplateChat.Template
            {
                desc = "categoria",
                editable = false,
                name = "categoria",
                type = "dropdown",
                uhidden = false,
                value = valueCategoria,
                visible = true
            };
            datas.Add(categoria);
            var email_vivocha = new VivochaTemplateChat.Template
            {
                desc = "email",
                editable = false,
                name = "email",
                type = "email",
                uhidden = false,
                value = email,
                visible = true
            };
            datas.Add(email_vivocha);

            var canale = new VivochaTemplateChat.Template
            {
                desc = "canale",
                editable = false,
                name = "canale",
                type = "text",
                uhidden = false,
                value = "app",
                visible = true
            };
            datas.Add(canale);
            var telefono_vivocha = new VivochaTemplateChat.Template
            {
                desc = "telefono",
                editable = false,
                name = "numero_telefono",
                type = "text",
                uhidden = false,
                value = phoneNumber,
                visible = true
            };

            datas.Add(telefono_vivocha);
            vivochaTemplateChat.desc = "Lasciami+i+tuoi+dati";
            vivochaTemplateChat.name = "data_anchored";
            vivochaTemplateChat.data = datas;
            template[0] = vivochaTemplateChat;
            // Worked example: choosing a button whose text is "X" gives one object whose data list
            // holds name, gia_cliente, categoria with value "X", email, canale "app" and
            // numero_telefono, in that order.
            var x = JsonConvert.SerializeObject(template);

            return x;
        }
        private void BtnConfirm_Click(object sender, System.EventArgs e)
        {
            Intent goTo = new Intent(Activity, typeof(VivochaActivity));
            goTo.PutExtra("url", url);
            // Dismiss comes after the start, so the chat screen is already requested when the
            // listener learns that the dialog closed.
            Activity.StartActivityForResult(goTo, REQUEST_START_VIVOCHA);
            Dismiss();
        }
        private void SetupComponents()
        {
            // The handler receives the group as sender and recomputes url from scratch.
            radioGroup.CheckedChange += (s, e) =>
            {
                onRadioButtonClicked((View)s);
            };
            btnConfirm.Click += BtnConfirm_Click;
        }

        private void BtnBackToHomePage_Click(object sender, System.EventArgs e)
        {
            Dismiss();
        }

        public override void Dismiss()
        {
            base.Dismiss();
            // The listener is told only after the base dismissal, and a null listener is skipped.
            dismissListener?.DismissDialogEvent();
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState) {
            base.OnViewCreated(view, savedInstanceState);
        }       

        public void SetDismissListener(IDismissListener dismissListener)
        {
            this.dismissListener = dismissListener;

            // Registering a listener immediately calls StopTimerEvent on it. Passing null clears
            // the listener and triggers nothing.
            if (dismissListener != null)
            {
                dismissListener.StopTimerEvent();
            }
        }

    }
}
