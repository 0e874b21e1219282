/*
 * Binds one alert setting to a list row and lets the user change it in place. The row shows the
 * alert's first enabled channel and its recipient, plus the SIM's nickname and number for SIM
 * alerts. Tapping the channel type opens a selector. A new choice switches which channel is
 * enabled, saves the whole channel list through the logic for the alert type, then re-renders the
 * row from the same alert. For login SMS alerts, tapping the recipient opens a SIM picker that
 * rewrites the recipient and saves the same way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AndroidX.RecyclerView.Widget;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Components;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Helpers;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Enumerators;
using ZalraLin.RenlaRia.Common.Models;
using Xamarin.Facebook;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UsersActivities.Holders
{
	/// <summary>
	/// T is a UserAlert or a UserSimAlert; the concrete type decides where the channels come from
	/// and whether the SIM block is shown.
	/// </summary>
	public class AccessAlertHolder<T> : RecyclerView.ViewHolder where T : UserAlert
	{
		#region Public Properties

		public TextView tvTitle { get; private set; }
		public BasedOnChildrenListView lvDetails { get; private set; }
		public View vChannelType { get; private set; }
		public TextView tvChannelType { get; private set; }
		public View vRecipientContainer { get; private set; }
		public TextView tvRecipientLabel { get; private set; }
		public TextView tvRecipientValue { get; private set; }
		public View tvSimContainer { get; private set; }
		public TextView tvSimNickname { get; private set; }
		public TextView tvSimPhoneNumber { get; private set; }
		public View vRecipientEdit { get; private set; }

		#endregion

		#region Private Properties

		/// <summary>
		/// These are filled by RefreshData and read by the click handlers, so the three-argument
		/// RefreshData must run before any tap, or context and channels are still null.
		/// </summary>
		private T alert = null;
		private IEnumerable<UserAlertChannel> channels = null;
		private UserAlertChannel selChannel = null;
		private AlertTypeEnum alertType = 0;
		private BaseRenlaRiaActivity context = null;
		private UserSim sim = null;

		#endregion

		#region Ctor

		public AccessAlertHolder(View itemView) : base(itemView)
		{
			// faccio un mapping da layout
			vChannelType = itemView.FindViewById(Resource.Id.ly_channel_type_container);
			tvChannelType = itemView.FindViewById<TextView>(Resource.Id.tv_channel_type);
			vRecipientContainer = itemView.FindViewById(Resource.Id.ly_recipient_container);
			tvRecipientLabel = itemView.FindViewById<TextView>(Resource.Id.tv_recipient_label);
			tvRecipientValue = itemView.FindViewById<TextView>(Resource.Id.tv_recipient_value);
			vRecipientEdit = itemView.FindViewById(Resource.Id.ly_recipient_edit_container);
			tvSimContainer = itemView.FindViewById(Resource.Id.ly_sim_container);
			tvSimNickname = itemView.FindViewById<TextView>(Resource.Id.tv_sim_nickname);
			tvSimPhoneNumber = itemView.FindViewById<TextView>(Resource.Id.tv_phone_number);

			vChannelType.Click += (sender, e) =>
			{
				// A blank channel built from empty strings is put in front of the real ones so the
				// user can pick no channel; it is not added to channels, so it is never saved.
				var emptyChannel = UserAlertChannel.Create(string.Empty, string.Empty, false, alertType);
				var emptyChannelList = new List<UserAlertChannel>();

				emptyChannelList.Add(emptyChannel);

				NotificationChannelSelectorDialog.NewInstance(context, emptyChannelList.Concat(channels), async (obj) =>
				{
					// Nothing happens when the picked type matches the shown one. Otherwise the
					// shown channel is turned off first, and the change is made on the shared
					// channel objects before they are saved.
					if (selChannel == null || obj.ChannelTypeEnum != selChannel.ChannelTypeEnum)
					{
						if (selChannel != null)
						{
							selChannel.IsEnabled = false;
						}

						string phoneNumber = null;

						// SIM alerts are saved together with the SIM's phone number.
						if (alertType == AlertTypeEnum.OtherOperations)
						{
							// trovo il numero di telefono
							phoneNumber = sim.PhoneNumber;
						}

						// trovo il canale che ho appena cliccato e lo abilito.
						if (obj.ChannelTypeEnum != AlertChannelTypeEnum.None)
						{
							// A None choice enables nothing, so the save just leaves the previous
							// channel off.
							obj.IsEnabled = true;
						}

						// salvo i dati
						await SaveAlerts(channels, phoneNumber);

						// aggiorno la view
						RefreshData(alert);
					}
				}).Show(context.SupportFragmentManager, "NotificationChannelTypesSelectorDialog");
			};
			vRecipientContainer.Click += (sender, e) =>
			{
				// Only login alerts sent by SMS have an editable recipient; the picker opens on
				// the SIM that matches the current recipient number.
				if (selChannel != null && alertType == AlertTypeEnum.Login && selChannel.ChannelTypeEnum == AlertChannelTypeEnum.Sms)
				{
					// se non sono i dati dello stesso utente ne apro la modal apposita
					SimFastSelectorDialog.NewInstance(context, Resource.String.user_number_label_alert, UserSimLogic.Instance.GetByPhoneNumber(selChannel.Recipient), async (obj) =>
					{
						// Picking the number already set skips the save and the refresh.
						if (selChannel.Recipient != obj.PhoneNumber)
						{
							selChannel.Recipient = obj.PhoneNumber;

							// salvo i dati
							await SaveAlerts(channels);

							// aggiorno la view così aggiorno anche il numero di telefono
							RefreshData(alert);
						}
					}).Show(context.SupportFragmentManager, "SimFastSelectorDialog");
				}
			};
		}

		#endregion

		#region Holder Management

		/// <summary>
		/// Entry point for binding: stores the activity and alert type that the handlers and
		/// SaveAlerts depend on, then renders.
		/// </summary>
		public void RefreshData(T item, BaseRenlaRiaActivity context, AlertTypeEnum alertType)
		{
			this.context = context;
			this.alertType = alertType;

			RefreshData(item);
		}

		/// <summary>
		/// Re-renders from the given alert and is also used after a save. With no enabled channel,
		/// the label shows the none text and the recipient block is removed.
		/// </summary>
		public void RefreshData(T data)
		{
			alert = data;

			// se ho sim
			if (alert is UserSimAlert)
			{
				channels = (alert as UserSimAlert).Channels;
			}
			else
			{
				channels = (alert as UserAlert).Channels;
			}

			// seleziono il tipo di canale abilitato...
			selChannel = channels.FirstOrDefault(e => e.IsEnabled);

			// se ho trovato un canale lo mostro!
			if (selChannel != null)
			{
				tvChannelType.SetText(TranslationHelper.GetChannelName(selChannel.ChannelTypeEnum));
				tvRecipientLabel.SetText(TranslationHelper.GetAlertRecipientLabel(selChannel.ChannelTypeEnum));
				tvRecipientValue.Text = selChannel.Recipient;
				vRecipientContainer.Visibility = ViewStates.Visible;
			}
			else
			{
				tvChannelType.SetText(Resource.String.none_alert);
				vRecipientContainer.Visibility = ViewStates.Gone;
			}

			// se ho sim
			if (alert is UserSimAlert)
			{
				sim = (alert as UserSimAlert).Sim;
				tvSimNickname.Text = sim.NickName;
				tvSimPhoneNumber.Text = sim.PhoneNumber;
				tvSimContainer.Visibility = ViewStates.Visible;
			}
			else
			{
				sim = null;
				tvSimContainer.Visibility = ViewStates.Gone;
			}

			// Invisible hides the edit marker but keeps its space. With no enabled channel this
			// step is skipped, and the marker keeps the visibility from the row's previous
			// binding.
			if (selChannel != null)
			{
				if (alertType == AlertTypeEnum.Login && selChannel.ChannelTypeEnum == AlertChannelTypeEnum.Sms)
				{
					vRecipientEdit.Visibility = ViewStates.Visible;
				}
				else
				{
					vRecipientEdit.Visibility = ViewStates.Invisible;
				}
			}

		}

		#endregion

		#region Private Impls

		/// <summary>
		/// Routes the save by alert type: login channels go to the user channel logic, and
		/// OtherOperations channels are cast to SIM channels and saved with the phone number. Any
		/// other type throws NotSupportedException.
		/// </summary>
		private async Task SaveAlerts<K>(IEnumerable<K> channels, string phoneNumber = null) where K : UserAlertChannel
		{
			switch (alertType)
			{
				case AlertTypeEnum.Login:
					await SaveUserAlers(channels);
					break;
				case AlertTypeEnum.OtherOperations:
					await SaveSimUserAlers(channels as IEnumerable<UserSimAlertChannel>, phoneNumber);
					break;
				default:
					throw new NotSupportedException();
			}
		}

		private async Task SaveUserAlers(IEnumerable<UserAlertChannel> channels)
		{
			await UserAlertChannelLogic.Instance.SaveAsync(channels);
		}

		private async Task SaveSimUserAlers(IEnumerable<UserSimAlertChannel> channels, string phoneNumber)
		{
			await UserSimAlertChannelLogic.Instance.SaveAsync(channels, phoneNumber);
		}

		#endregion
	}
}
