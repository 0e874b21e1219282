/*
 * Binds one active promotion of a SIM into a RecyclerView card and wires the card's buttons to the
 * screens and dialogs that act on that promotion. RefreshData stores the promotion, SIM and
 * activity in fields, fills texts and the tariff list, switches cost and separator views, then
 * runs status, wallet-sharing and button evaluation in that order, and finally loads the header
 * image. The image comes from a local cached file when the cache entry is not older than the
 * promotion's image timestamp; otherwise it is downloaded on a background task, saved under the
 * cache file name and handed to Picasso on the UI thread. Click handlers are attached once in the
 * constructor and read the fields set by the latest RefreshData, so RefreshData must run before
 * any click is handled.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.WalletSharing;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities;
#region Helpers
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Helpers;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Enumerators;
using ZalraLin.RenlaRia.Common.Exceptions;
using ZalraLin.RenlaRia.Common.Handlers;
using ZalraLin.RenlaRia.Common.Models;
using ZalraLin.RenlaRia.Common.Proxies;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.WalletSharing;
using ZalraLin.RenlaRia.Common.Utils;
using Environment = System.Environment;
using File = Java.IO.File;
using LinearLayout = Android.Widget.LinearLayout;
using ListView = Android.Widget.ListView;
using ImageView = Android.Widget.ImageView;
using TextView = Android.Widget.TextView;
using Button = Android.Widget.Button;
using Color = Android.Graphics.Color;
using View = Android.Views.View;
#endregion

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.YourPromotions
{
    /// <summary>
    /// RecyclerView reuses one holder for many promotions, so every bind sets each visibility it
    /// depends on in both branches rather than relying on the layout's defaults.
    /// </summary>
    public class YourPromotionHolder : RecyclerView.ViewHolder
    {
        public ImageView ivHeader { get; private set; }
        public TextView tvImageLabels { get; private set; }
        /// <summary>
        /// Kept private because only the wallet-sharing evaluation toggles it.
        /// </summary>
        View vwSeparator;
        public TextView tvPromotionTitle { get; private set; }
        public Button btnPromotionDetails { get; private set; }
        public TextView tvPromotionDescription { get; private set; }
        public TextView tvPromotionRenewalCost { get; private set; }
        public TextView tvPromotionRenewalCurrency { get; private set; }
        public Button btnPromotionRenews { get; private set; }
        public Button btnPromotionAddOns { get; private set; }
        public Button btnPromotionDeactivation { get; private set; }
        public Button btnPromotionSuspended { get; private set; }
        public Button btnPromotionCustomize { get; private set; }
        public View vFirstButtonSeparator { get; private set; }
        public View vSecondButtonSeparator { get; private set; }
        public View vContainerCostsMaster { get; private set; }
        public ListView lvPromotionSections { get; private set; }
        public View vButtonsContainer { get; private set; }
        public View vLeftSeparator { get; private set; }
        public View vRightSeparator { get; private set; }
        public View vLeftWhiteSpace { get; private set; }
        public View vRightwhiteSpace { get; private set; }
        public ImageButton ibSharePromotion { get; private set; }
        public LinearLayout lvFooterLabels { get; private set; }
        /// <summary>
        /// Container that is emptied and refilled with wallet-sharing rows on each bind of a wallet
        /// promotion.
        /// </summary>
        LinearLayout llWalletSharing;

        /// <summary>
        /// Promotion, SIM and activity of the current bind; all click handlers read these fields at
        /// click time, so they always act on the promotion last bound.
        /// </summary>
        ActivePromotionDto promotion;
        UserSim sim;
        MainActivity activity;
        /// <summary>
        /// Card width in pixels as received from the adapter, passed to every
        /// PromotionRoundedTransformation so the header image is shaped to the card.
        /// </summary>
        int mCardWidth;
        /// <summary>
        /// Only forwarded to the deactivation dialog of wallet-sharing promotions, so that dialog
        /// can ask the list to refresh.
        /// </summary>
        Action refrsehAction;
        /// <summary>
        /// Target picassp di riferimento, occupa memoria finchè non viene eliminato. In questo
        /// modo possiamo mantenere il riferimento al target in modo tale da evitare che venga garbage-collectato
        /// ma una volta che viene riassegnato viene eliminato
        /// </summary>
        Square.Picasso.ITarget myTarget;

        /// <summary>
        /// Looks up every child view once and subscribes the handlers once; rebinding never adds
        /// handlers, so a holder reused many times still fires each handler once per click.
        /// </summary>
        public YourPromotionHolder(View itemView, int cardWidth, Action refreshAction) : base(itemView)
        {
            mCardWidth = cardWidth;
            refrsehAction = refreshAction;
            ivHeader = itemView.FindViewById<ImageView>(Resource.Id.ivHeader);
            tvImageLabels = itemView.FindViewById<TextView>(Resource.Id.tvImageLabels);
            vwSeparator = itemView.FindViewById<View>(Resource.Id.vwSeparator);
            tvPromotionTitle = itemView.FindViewById<TextView>(Resource.Id.tvPromotionTitle);
            btnPromotionDetails = itemView.FindViewById<Button>(Resource.Id.btnPromotionDetails);
            // The lambda reads promotion and sim when clicked, not when created, so it follows the
            // latest bind.
            btnPromotionDetails.Click += (sender, e) =>
            {
                // The details screen receives the promotion id and phone number under string extra
                // keys that it must read with the same names.
                var intentPromotionDetails = new Intent(activity, typeof(ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.PromotionDetailsActivity));
                intentPromotionDetails.PutExtra("EXTRA_KEY_PROMOTION_ID", promotion.Id);
                intentPromotionDetails.PutExtra("EXTRA_KEY_PHONE_NUMBER", sim.PhoneNumber);
                activity.StartActivity(intentPromotionDetails);
            };
            tvPromotionDescription = itemView.FindViewById<TextView>(Resource.Id.tvPromotionDescription);
            tvPromotionRenewalCost = itemView.FindViewById<TextView>(Resource.Id.tvPromotionRenewalCost);
            tvPromotionRenewalCurrency = itemView.FindViewById<TextView>(Resource.Id.tvPromotionRenewalCurrency);
            btnPromotionRenews = itemView.FindViewById<Button>(Resource.Id.btnPromotionRenews);
            btnPromotionRenews.Click += BtnPromotionRenews_Click;
            btnPromotionAddOns = itemView.FindViewById<Button>(Resource.Id.btnPromotionAddOns);
            btnPromotionAddOns.Click += BtnPromotionAddOns_Click;
            llWalletSharing = itemView.FindViewById<LinearLayout>(Resource.Id.llWalletSharing);
            btnPromotionCustomize = itemView.FindViewById<Button>(Resource.Id.btnPromotionCustomize);
            btnPromotionCustomize.Click += BtnPromotionCustomize_Click;
            btnPromotionDeactivation = itemView.FindViewById<Button>(Resource.Id.btnPromotionDeactivation);
            btnPromotionDeactivation.Click += BtnPromotionDeactivation_Click;
            btnPromotionSuspended = itemView.FindViewById<Button>(Resource.Id.btnPromotionSuspended);
            btnPromotionSuspended.Click += BtnPromotionSuspended_Click;
            vFirstButtonSeparator = itemView.FindViewById<View>(Resource.Id.vFirstButtonSeparator);
            vSecondButtonSeparator = itemView.FindViewById<View>(Resource.Id.vSecondButtonSeparator);
            vContainerCostsMaster = itemView.FindViewById<View>(Resource.Id.vContainerCostsMaster);
            lvPromotionSections = itemView.FindViewById<ListView>(Resource.Id.lvPromotionSections);
            vRightSeparator = itemView.FindViewById<View>(Resource.Id.vRightSeparator);
            vLeftSeparator = itemView.FindViewById<View>(Resource.Id.vLeftSeparator);
            vRightwhiteSpace = itemView.FindViewById<View>(Resource.Id.vRightwhiteSpace);
            vLeftWhiteSpace = itemView.FindViewById<View>(Resource.Id.vLeftWhiteSpace);
            vButtonsContainer = itemView.FindViewById<View>(Resource.Id.vButtonsContainer);
            ibSharePromotion = itemView.FindViewById<ImageButton>(Resource.Id.ibSharePromotion);
            // Builds a plain-text ACTION_SEND intent with the promotion's sharing subject and
            // description and shows the system chooser, titled with the send_to string.
            ibSharePromotion.Click += (sender, e) =>
            {
                Intent sendIntent = new Intent();
                sendIntent.SetAction(Intent.ActionSend);
                sendIntent.SetType("text/plain");
                sendIntent.PutExtra(Intent.ExtraSubject, promotion.SharingInfo.Subject);
                sendIntent.PutExtra(Intent.ExtraText, promotion.SharingInfo.Description);
                activity.StartActivity(Intent.CreateChooser(sendIntent, activity.GetString(Resource.String.send_to)));
            };
            lvFooterLabels = itemView.FindViewById<LinearLayout>(Resource.Id.lvFooterLabels);
        }

        /// <summary>
        /// Recupera l'immagine dall'url specificato e la converte in bitmap
        /// </summary>
        /// <param name="url">Url da cui recuperare l'immagine</param>
        /// <returns>Immagine sotto forma di bitmap</returns>
        private Android.Graphics.Bitmap? GetImageBitmapFromUrl(string url)
        {
            // Blocking download; it is only called inside Task.Run so the UI thread is never held
            // by the network call.
            Android.Graphics.Bitmap? imageBitmap = null;
            // A new WebClient per call, disposed at the end of the using block, so headers never
            // leak between downloads.
            using (WebClient webClient = new ())
            {
                // Adds the session cookie and the client identification headers (version, channel,
                // device model, platform, device id) to the image request.
                webClient.Headers.Add("Cookie", CoopServicesHandler.F5CookieValue);
                webClient.Headers.Add("RENLARIA_V", "1");
                webClient.Headers.Add("RENLARIA_CHANNEL", "STANDARD");
                webClient.Headers.Add("RENLARIA_MODEL", CommonUtils.GetDeviceModel());
                webClient.Headers.Add("RENLARIA_SO", CommonUtils.GetPlatformName().ToString());
                webClient.Headers.Add("RENLARIA_DEVICE_ID", CommonUtils.GetUniqueIdentifier());

                // DownloadData throws on network or HTTP errors; the exception is not caught here
                // and makes the calling task faulted, which switches the caller to the fallback
                // file.
                byte[] imageBytes = webClient.DownloadData(url);
                // An empty body leaves the result null; DecodeByteArray also returns null when the
                // bytes are not a decodable image.
                if (imageBytes != null && imageBytes.Length > 0)
                {
                    imageBitmap =
                        Android.Graphics.BitmapFactory.DecodeByteArray(imageBytes, 0, imageBytes.Length);
                }
            }
            return imageBitmap;
        }

        public void RefreshData(ActivePromotionDto item, UserSim sim, MainActivity context)
        {
            // Looked up before the try so the catch block can still pass the same cache entry to
            // its fallback target.
            AssetsCache? assetsCache = AssetsCacheLogic.Instance.GetByReference(item.ImageInfo.Url);

            try
            {
                promotion = item;
                this.sim = sim;
                this.activity = context;

                // Labels are joined one per line and upper-cased, e.g. ["New", "Offer"] gives
                // "NEW\nOFFER"; the wallet-sharing evaluation replaces this text for wallet
                // promotions.
                tvImageLabels.Text = string.Join(Environment.NewLine, item.ImageLabels).ToUpper();

                tvPromotionTitle.Text = item.Title;
                tvPromotionDescription.TextFormatted = MainApp.Utils.GeneralTools.FromHtml(item.Description);

                // A new adapter is set on every bind; when HasRows is false an empty array
                // replaces the rows left by the previously bound promotion.
                lvPromotionSections.Adapter = new YourPromotionsDetailsAdapter(
                    context,
                    item.HasRows ? item.Tariffs : new LabelValueItemDto[0]);

                // With a cost, the cost block and the side white spaces are shown and the side
                // separators hidden; without one it is the reverse, and the list loses its 1 dp
                // divider.
                if (item.HasCost)
                {
                    tvPromotionRenewalCost.Text = promotion.Cost.Value;
                    tvPromotionRenewalCurrency.Text = promotion.Cost.Currency;
                    lvPromotionSections.DividerHeight = DisplayHelper.GetPixelsFromDPs(context, 1);
                    // Scales the cost text against a 16 sp base so long cost values still fit the
                    // box.
                    Utility.ScaleCostTextSize(tvPromotionRenewalCost, 16f);
                    vContainerCostsMaster.Visibility = ViewStates.Visible;
                    vRightwhiteSpace.Visibility = ViewStates.Visible;
                    vLeftWhiteSpace.Visibility = ViewStates.Visible;
                    vRightSeparator.Visibility = ViewStates.Gone;
                    vLeftSeparator.Visibility = ViewStates.Gone;
                }
                else
                {
                    lvPromotionSections.DividerHeight = 0;
                    vContainerCostsMaster.Visibility = ViewStates.Gone;
                    vRightwhiteSpace.Visibility = ViewStates.Gone;
                    vLeftWhiteSpace.Visibility = ViewStates.Gone;
                    vRightSeparator.Visibility = ViewStates.Visible;
                    vLeftSeparator.Visibility = ViewStates.Visible;
                }

                // Invisible rather than Gone keeps the share button's space, so the title layout
                // does not shift between shareable and non-shareable cards.
                ibSharePromotion.Visibility = promotion.SharingInfo.Enabled ? ViewStates.Visible : ViewStates.Invisible;

                // Order matters: status shows the footer, wallet sharing may then hide the footer
                // and side separators, and button evaluation runs last so its separator and
                // details choices win.
                EvaluatePromotionStatus();
                EvalutateWalletSharing();
                EvaluateButtons();


                // The cached file is stale when it is missing or its timestamp, converted to UTC,
                // is earlier than the promotion's image timestamp; e.g. cache 10:00 UTC and image
                // 11:00 UTC triggers a new download.
                if (assetsCache == null || assetsCache.Timestamp.ToUniversalTime() < item.ImageInfo.Timestamp)
                {
                    // A new entry uses the image URL both as reference and as file name source; an
                    // existing one only has its timestamp moved to the image timestamp.
                    if (assetsCache == null)
                        assetsCache = AssetsCache.Create(item.ImageInfo.Url, item.ImageInfo.Url,
                            FileTypeEnum.Image, item.ImageInfo.Timestamp);
                    else
                        assetsCache.Timestamp = item.ImageInfo.Timestamp;

                    
                    // The new target replaces the previous one in myTarget, which keeps it
                    // referenced until the download finishes and also marks which load is current.
                    myTarget = new PicassoHelper.Target(assetsCache, context, ivHeader, () =>
                    {
                        //Succes
                        ivHeader.SetScaleType(ImageView.ScaleType.FitCenter);
                    }, () =>
                    {
                        //Error
                        ivHeader.SetScaleType(ImageView.ScaleType.CenterCrop);
                    });

                    // Values are copied into locals so the background task does not read
                    // promotion, which a rebind on the UI thread could change while the download
                    // runs.
                    var imageUrl = promotion.ImageInfo.Url;
                    var fileName = assetsCache.FileName;
                    var fallbackName = "header" + promotion.Id;
                    var target = myTarget;
                    // Download and save run on a pool thread; the continuation runs whether the
                    // task succeeded or faulted and posts the Picasso call back to the UI thread.
                    Task.Run(() =>
                    {
                        Android.Graphics.Bitmap? imageBitmap = GetImageBitmapFromUrl(imageUrl);
                        ImageHelper.SaveBitmap(context, imageBitmap, fileName);
                    }).ContinueWith(t => context.RunOnUiThread(() =>
                    {
                        // If the holder was rebound during the download, myTarget points to a
                        // newer target and this stale result is dropped instead of overwriting the
                        // new card's image.
                        if (target != myTarget)
                            return;
                        // A faulted task loads the file named "header" plus the promotion id, e.g.
                        // "header42" for id 42, instead of the freshly saved file; the placeholder
                        // shows until either resolves.
                        Square.Picasso.Picasso.With(context)
                            .Load(ImageHelper.GetFileByBitmap(context, t.IsFaulted ? fallbackName : fileName))
                            .Placeholder(Resource.Mipmap.noimage)
                            .Transform(new PromotionRoundedTransformation(context, mCardWidth))
                            .Into(target);
                    }));
                }
                else
                {
                    // Fresh cache: the image is read from the app's private "images" directory
                    // under the cached file name, with no network call.
                    var path = context.GetDir("images", FileCreationMode.Private);
                    File promotionLocalFile = new File(path, assetsCache.FileName);
                    Square.Picasso.Picasso.With(context)
                        .Load(promotionLocalFile)
                        .Placeholder(Resource.Mipmap.noimage)
                        .Transform(new PromotionRoundedTransformation(activity, mCardWidth))
                        .Into(ivHeader, () =>
                        {
                            //Succes
                            ivHeader.SetScaleType(ImageView.ScaleType.FitCenter);
                        }, () =>
                        {
                            //Error
                            ivHeader.SetScaleType(ImageView.ScaleType.CenterCrop);
                        });
                }

            }
            catch (Exception)
            {
                // Any exception during binding ends here, and the header falls back to the
                // "header" plus id file through a new target, with the same scale types as the
                // normal path.
                myTarget = new PicassoHelper.Target(assetsCache, context, ivHeader, () =>
                {
                    //Succes
                    ivHeader.SetScaleType(ImageView.ScaleType.FitCenter);
                }, () =>
                {
                    //Error
                    ivHeader.SetScaleType(ImageView.ScaleType.CenterCrop);
                });
                Square.Picasso.Picasso.With(context)
                    .Load(ImageHelper.GetFileByBitmap(activity, "header" + promotion.Id))
                    .Placeholder(Resource.Mipmap.noimage)
                    .Transform(new PromotionRoundedTransformation(activity, mCardWidth))
                    .Into(myTarget);
                assetsCache = null;
            }
        }

        /// <summary>
        /// Wallet-sharing promotions replace description, tariff list, footer and separators with
        /// label/value rows; other promotions restore description, list and separators and hide the
        /// wallet container.
        /// </summary>
        private void EvalutateWalletSharing()
        {
            if (promotion != null && promotion.IsWalletSharing)
            {
                // The container is cleared first because the holder is reused; without this, rows
                // from earlier binds would pile up.
                llWalletSharing.RemoveAllViews();
                tvPromotionTitle.TextSize = 25f;
                lvFooterLabels.Visibility = ViewStates.Gone;
                tvPromotionDescription.Visibility = ViewStates.Gone;
                lvPromotionSections.Visibility = ViewStates.Gone;

                llWalletSharing.Visibility = ViewStates.Visible;
                vLeftSeparator.Visibility = ViewStates.Gone;
                vRightSeparator.Visibility = ViewStates.Gone;
                vwSeparator.Visibility = ViewStates.Gone;
                // Only the first image label is used, with spaces turned into line breaks, e.g.
                // "Giga Share" becomes "Giga\nShare"; the list must have at least one label.
                string labelWallet = promotion.ImageLabels[0];
                labelWallet = labelWallet.Replace(" ", "\n");
                tvImageLabels.Text = labelWallet;
                tvImageLabels.SetAllCaps(true);
                var walletSharing = promotion.WalletSharing;

                // Rows appear only when the main SIM has values, and secondary SIM rows are added
                // only inside that case, each group preceded by its own colored separator.
                if (walletSharing != null &&
                    walletSharing.SimPrincipale != null &&
                    walletSharing.SimPrincipale.Values != null &&
                    walletSharing.SimPrincipale.Values.Count > 0)
                {
                    // Margins are pixel values: the green line sits flush at the top with 30 px
                    // below, the grey one has 30 px above and below.
                    llWalletSharing.AddView(GetWalletSeparator(Resource.Color.cv_positive_green, 0, 30));
                    llWalletSharing.AddView(GetWalletSharingLabelValue(walletSharing.SimPrincipale));
                    if (walletSharing.SimSecondarie != null &&
                        walletSharing.SimSecondarie.Values != null &&
                        walletSharing.SimSecondarie.Values.Count > 0)
                    {
                        llWalletSharing.AddView(GetWalletSeparator(Resource.Color.walletSharingGrey, 30, 30));
                        llWalletSharing.AddView(GetWalletSharingLabelValue(walletSharing.SimSecondarie));
                    }
                }
            }
            else
            {
                tvPromotionDescription.Visibility = ViewStates.Visible;
                lvPromotionSections.Visibility = ViewStates.Visible;
                llWalletSharing.Visibility = ViewStates.Gone;
                vLeftSeparator.Visibility = ViewStates.Visible;
                vRightSeparator.Visibility = ViewStates.Visible;
                vwSeparator.Visibility = ViewStates.Visible;
            }

        }

        private View GetWalletSeparator(int resourceInt, int marginTop, int marginBottom)
        {

            LinearLayout.LayoutParams layoutParams = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, 3);
            layoutParams.TopMargin = marginTop;
            layoutParams.BottomMargin = marginBottom;
            View separator = new View(activity)
            {
                LayoutParameters = layoutParams,
            };
            separator.SetBackgroundColor(new Color(ContextCompat.GetColor(activity, resourceInt)));
            return separator;
        }

        /// <summary>
        /// Builds one horizontal row whose weight sum is 1: a bold label on the left and a vertical
        /// column of values on the right.
        /// </summary>
        private LinearLayout GetWalletSharingLabelValue(WalletSharingSimDto walletSharingItem)
        {

            LinearLayout.LayoutParams layoutParams = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent);
            LinearLayout llMasterWallet = new LinearLayout(activity)
            {
                LayoutParameters = layoutParams,
            };
            llMasterWallet.WeightSum = 1;

            // Label and value column both use these params with weight 0.5, so each takes half of
            // the row's width.
            var paramsLabel = new LinearLayout.LayoutParams( 0,  LinearLayout.LayoutParams.WrapContent);
            paramsLabel.Weight = 0.5f;
            TextView tvLabel = new TextView(activity)
            {
                LayoutParameters = paramsLabel,
                Text = walletSharingItem.Label,
                TextSize = 18f,
            };

            tvLabel.SetTextColor(new Color(ContextCompat.GetColor(activity, Resource.Color.lightblack)));
            tvLabel.SetTypeface(null, Android.Graphics.TypefaceStyle.Bold);
            llMasterWallet.AddView(tvLabel);


            LinearLayout llWallet = new LinearLayout(activity)
            {
                LayoutParameters = paramsLabel,
            };
            llWallet.SetGravity(GravityFlags.CenterHorizontal);
            llWallet.Orientation = Android.Widget.Orientation.Vertical;

            var paramsValue = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent);
            LinearLayout llValues = new LinearLayout(activity);
            llValues.Orientation = Android.Widget.Orientation.Vertical;
            llValues.LayoutParameters = paramsValue;

            // One TextView per value string, stacked vertically in the right-hand column, each
            // styled through a span that covers the whole string, plus size and blue color.
            foreach (string valueOption in walletSharingItem.Values)
            {
                TextView tvValue = new TextView(activity);
                var spannable = new SpannableString(valueOption);
                spannable.SetSpan(new TextAppearanceSpan(activity, Resource.Style.cv_TextAppearance_Regular_Normal), 0, spannable.Length(), 0);

                tvValue.TextFormatted = spannable;
                tvValue.TextSize = 17f;
                tvValue.SetTextColor(new Color(ContextCompat.GetColor(activity, Resource.Color.newBlue)));
                llValues.AddView(tvValue);
            }
            llWallet.AddView(llValues);
            llMasterWallet.AddView(llWallet);

            return llMasterWallet;

        }

        /// <summary>
        /// Controlla se la promo è sospesa e se si mostra tasto per visualizzare dettagli
        /// </summary>
        private void EvaluatePromotionStatus()
        {
            // A suspended promotion swaps the details button for the suspended button; a null
            // Status counts as not suspended.
            if (promotion.Status != null && promotion.Status.IsSuspend)
            {
                btnPromotionDetails.Visibility = ViewStates.Gone;
                btnPromotionSuspended.Visibility = ViewStates.Visible;
            }
            else
                btnPromotionSuspended.Visibility = ViewStates.Gone;

            // The footer is made visible and emptied on every bind, then refilled; a null or empty
            // label array leaves it visible but empty.
            lvFooterLabels.Visibility = ViewStates.Visible;
            lvFooterLabels.RemoveAllViews();

            if (promotion.FooterStatusLabel != null &&
                    promotion.FooterStatusLabel.Length > 0)
            {
                AddFooterStatusLabels(promotion.FooterStatusLabel);
            }

        }

        /// <summary>
        /// Imposta la visibilità dei bottoni in Base alle regole di business
        /// </summary>
        private void EvaluateButtons()
        {
            // hideButtons stays true only when no action button is shown and the promotion is not
            // suspended; the details button does not count toward it.
            bool hideButtons = true;

            //controllo dettagli
            btnPromotionDetails.Visibility = (promotion.Buttons.ShowPromoDetail &&
                                             promotion.Status != null && !promotion.Status.IsSuspend)
                ? ViewStates.Visible
                : ViewStates.Gone;

            // Both separators start visible and each missing neighbour hides one: the first needs
            // both renew and add-ons, the second needs deactivation and at least one of them; e.g.
            // renew and deactivation only gives first hidden, second shown.
            vFirstButtonSeparator.Visibility = ViewStates.Visible;
            vSecondButtonSeparator.Visibility = ViewStates.Visible;

            //controllo rinnova ora
            if (promotion.Buttons.ShowRenewsNow)
            {
                btnPromotionRenews.Visibility = ViewStates.Visible;
                hideButtons = false;
            }
            else
            {
                btnPromotionRenews.Visibility = ViewStates.Gone;
                vFirstButtonSeparator.Visibility = ViewStates.Gone;
            }
            
            //controllo add ons
            if (promotion.Buttons.ShowAddOns)
            {
                btnPromotionAddOns.Visibility = ViewStates.Visible;
                hideButtons = false;
            }
            else
            {
                btnPromotionAddOns.Visibility = ViewStates.Gone;
                vFirstButtonSeparator.Visibility = ViewStates.Gone;
            }

            //controllo disattivazione
            if (promotion.Buttons.ShowDeactivation)
            {
                btnPromotionDeactivation.Visibility = ViewStates.Visible;
                hideButtons = false;
            }
            else
            {
                btnPromotionDeactivation.Visibility = ViewStates.Gone;
                vSecondButtonSeparator.Visibility = ViewStates.Gone;
            }

            if (!promotion.Buttons.ShowAddOns && !promotion.Buttons.ShowRenewsNow)
                vSecondButtonSeparator.Visibility = ViewStates.Gone;

            // A suspended promotion keeps the button area visible even when no other button is
            // enabled.
            if (promotion.Status != null && promotion.Status.IsSuspend)
            {
                hideButtons = false;
            }

            //controllo completo per nascondere il vAreaBottoni
            if (hideButtons)
                vButtonsContainer.Visibility = ViewStates.Gone;
            else
                vButtonsContainer.Visibility = ViewStates.Visible;

            // For wallet promotions the first separator follows ShowWalletConfigure, overriding
            // the value chosen above from renew and add-ons.
            if (promotion.IsWalletSharing)
            {
                btnPromotionCustomize.Visibility = promotion.Buttons.ShowWalletConfigure ? ViewStates.Visible : ViewStates.Gone;
                vFirstButtonSeparator.Visibility = promotion.Buttons.ShowWalletConfigure ? ViewStates.Visible : ViewStates.Gone;
            }
            else
                btnPromotionCustomize.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Inflates one footer row per label, in array order.
        /// </summary>
        private void AddFooterStatusLabels(string[] footerLabels)
        {
            foreach (string footerLabel in footerLabels)
            {
                AddFooterStatusLabel(footerLabel);
            }
        }


        /// <summary>
        /// Each row is inflated from promo_footer_label, gets its text in the cv_tv_footer view and
        /// is appended to the footer container.
        /// </summary>
        private void AddFooterStatusLabel(string footerLabel)
        {
            View promoFooterLabel =
                LayoutInflater.From(activity).Inflate(Resource.Layout.promo_footer_label, null);

            var tvFooter = promoFooterLabel.FindViewById<TextView>(Resource.Id.cv_tv_footer);
            tvFooter.Text = footerLabel;

            lvFooterLabels.AddView(promoFooterLabel);
        }

        /// <summary>
        /// Tasto rinnova - richiediamo conferma prima di andare nelle rinnovo portando come result id promozione e numero telefonico
        /// </summary>
        private void BtnPromotionRenews_Click(object sender, EventArgs e)
        {
            // The confirmation dialog gets the SIM and promotion; its success callback does
            // nothing here, and the log type is set before Show so the dialog has it when it
            // opens.
            ConfirmationDialog confirmationDialog = PromotionRenewConfirmationDialog.Create(activity, sim, promotion, () =>
            {
                // successo, non faccio nulla
            });
            confirmationDialog.LogPromotion = LogPromotionEnum.PROMOATTIVE_RENEW;
            confirmationDialog.Show(activity.SupportFragmentManager, "PromotionRenewConfirmationDialog");
        }

        /// <summary>
        /// Tasto disattiva promo - richiediamo conferma prima di andare nelle disattivazioni promo portando come result id promozione e numero telefonico
        /// </summary>
        public void BtnPromotionDeactivation_Click(object sender, EventArgs e)
        {

            // Wallet-sharing promotions are deactivated from a popup in place; others open the
            // deactivation screen.
            if (!promotion.IsWalletSharing)
                GoToDeactivationActivity();
            else
                OpenDeactivationPopup();

        }

        private void OpenDeactivationPopup()
        {
            // Istant may be null, in which case the dialog receives a null mode; refrsehAction
            // lets the dialog ask the list to reload after deactivating.
            YourPromotionsDeactivationDialog.Create(activity,
                promotionTitle: promotion?.Title,
                phonenumber: sim?.PhoneNumber,
                promotionId: promotion.Id,
                promotionsDeactivationType: promotion.DeactivationTypes.Istant?.Mode,
                refreshAction: refrsehAction).Show(activity.SupportFragmentManager, "YourPromotionsDeactivationDialog");
        }

        private void GoToDeactivationActivity()
        {
            // The intent is built by the deactivation activity itself from the phone number and
            // the whole promotion.
            var intentPromotionDeactivation = PromotionDeactivationActivity.CreateIntentForSection(activity, sim?.PhoneNumber, promotion);
            activity.StartActivity(intentPromotionDeactivation);
        }

        private void BtnPromotionCustomize_Click(object sender, EventArgs e)
        {
            // Opens the wallet-sharing screen in its configure-wallet mode; no promotion data is
            // passed.
            var intentPromotionDeactivation = WalletSharingActivity.CreateIntentForSection(activity, WalletSharingInfoButtonDto.GetWalletTypeEnum(WalletTypeEnum.CONFIGURA_WALLET));
            activity.StartActivity(intentPromotionDeactivation);
        }

        /// <summary>
        /// Async event handler: the dialog opens only after the description request completes, and
        /// it still opens with an empty description when the request failed.
        /// </summary>
        private async void BtnPromotionSuspended_Click(object sender, EventArgs e)
        {
            var description = await GetDescriptionPromotionSuspended();

            PromotionSuspendedDialog.NewInstance(activity, promotion.Title, description)
                .Show(activity.SupportFragmentManager, "PromotionSuspendedDialog");
        }

        /// <summary>
        /// Shows the loader, fetches the suspension description, hands any error to
        /// ExceptionProvider and hides the loader in finally; the result is an empty string on
        /// failure.
        /// </summary>
        public async Task<string> GetDescriptionPromotionSuspended()
        {
            Utility.ShowLoader(true, null);
            string description = string.Empty;
            try
            {
                var response = await InterfacesResolver.Resolve<IRenlaRiaServices>().GetSuspendedPromoDescription();
                description = response.Description;
            }
            catch (Exception exception)
            {
                ExceptionProvider.Instance.ProcessServerExpection(exception);
            }
            finally
            {
                Utility.ShowLoader(false, activity);
            }
            return description;
        }

        private void BtnPromotionAddOns_Click(object sender, EventArgs e)
        {
            // The analytics event is sent before the customization screen starts, so it is
            // recorded even if the screen fails to open.
            InterfacesResolver.Resolve<IAnalyticsHandler>().AttAddOn1();
            // The customization screen receives promotion id, title and phone number under the
            // same extra keys as the details screen, plus a name key.
            var intentPromotionCustomization = new Intent(activity, typeof(ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.PromotionCustomizationActivity));
            intentPromotionCustomization.PutExtra("EXTRA_KEY_PROMOTION_ID", promotion.Id);
            intentPromotionCustomization.PutExtra("EXTRA_KEY_PROMOTION_NAME", promotion.Title);
            intentPromotionCustomization.PutExtra("EXTRA_KEY_PHONE_NUMBER", sim.PhoneNumber);
            activity.StartActivity(intentPromotionCustomization);
        }
    }
}
