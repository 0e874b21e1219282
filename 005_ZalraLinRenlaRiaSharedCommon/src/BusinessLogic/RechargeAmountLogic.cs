/*
 * Serves the lists of recharge amounts for each recharge type from a lazily created singleton,
 * fetching from the remote service at most once per 24 hours or whenever the request arguments
 * change, and otherwise reading the local store. GetAsync picks a preference key per type,
 * compares the stored sync time and the last-used arguments, and on a fetch calls SyncLocalData to
 * replace the stored rows and then records the new sync time. The instance fields hold the
 * arguments and list kind of the latest fetch, so SyncLocalData relies on GetAsync having set
 * isThresholdType first.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Shared.Common.DataAccess.Interfaces;
using ZalraLin.RenlaRia.Shared.Common.Models;
using ZalraLin.RenlaRia.Shared.Common.Models.Enums;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Handlers;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Exceptions;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Recharges;
using ZalraLin.RenlaRia.Shared.Common.DataAccess.Sqlite;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils;

namespace ZalraLin.RenlaRia.Shared.Common.BusinessLogic
{
    public class RechargeAmountLogic : BaseLogic<RechargeAmount, IRechargeAmountRepository, IRenlaRiaServices>
    {
        /// <summary>
        /// Set by GetAsync and read by SyncLocalData and the return path: true means the automatic
        /// threshold list was fetched, so ListThreshold is used instead of List.
        /// </summary>
        private bool isThresholdType;
        /// <summary>
        /// These three start as null, null and the enum default, so the first call always counts as
        /// changed arguments, even with the empty-string defaults.
        /// </summary>
        private string lastThreshold;
        private string lastPhoneNumber;
        private RechargeType lastRechargeType;
        private static readonly Lazy<RechargeAmountLogic> instance = new Lazy<RechargeAmountLogic>(() => new RechargeAmountLogic());
        public static RechargeAmountLogic Instance
        {
            get { return instance.Value; }
        }

        private RechargeAmountLogic()
            : this(InterfacesResolver.Resolve<IRenlaRiaServices>(), new RechargeAmountRepository())
        {
        }
        protected RechargeAmountLogic(IRenlaRiaServices remoteService, IRechargeAmountRepository localService)
            : base(remoteService, localService)
        {
        }
        /// <summary>
        /// Returns freshly fetched amounts when a fetch succeeded, otherwise whatever the local
        /// store holds for the type; remote failures go to ExceptionProvider instead of
        /// propagating.
        /// </summary>
        public async Task<IEnumerable<RechargeAmount>> GetAsync(RechargeType rechargeType, string phoneNumber = "", string threshold = "")
        {
            var prefKey = GetPrefKeyBy(rechargeType, threshold);
            var currentDateTime = DateTime.Now;
            // Cutoff for staleness: e.g. at 10:00 today this is 10:00 yesterday in seconds, so a
            // sync stored at 09:00 yesterday is older and forces a fetch; the -1 default forces
            // one when no sync was ever recorded.
            int lastsync = currentDateTime.AddDays(-1).ToSeconds();
            int sync = PreferencesHandler.GetInt(prefKey, -1);

            GetRechargesAmounts.Response dto = null;
            // The arguments are recorded before the remote call, so after a failed fetch the same
            // arguments are not refetched until the stored time goes stale.
            if (lastsync > sync || (lastThreshold != threshold || lastPhoneNumber != phoneNumber || lastRechargeType != rechargeType))
            {
                lastThreshold = threshold;
                lastPhoneNumber = phoneNumber;
                lastRechargeType = rechargeType;
                isThresholdType = false;

                try
                {
                    switch (rechargeType)
                    {
                        case RechargeType.Online:
                            dto = await RemoteDataService.GetRechargesOnlineAmounts();
                            break;
                        case RechargeType.Fast:
                            dto = await RemoteDataService.GetRechargesFastAmounts(GetRechargesAmounts.Request.Create(phoneNumber));
                            break;
                        case RechargeType.Automatic:
                            // A non-empty threshold asks for the amounts under that threshold; an
                            // empty one asks for the list of thresholds itself.
                            if (!string.IsNullOrEmpty(threshold))
                            {
                                dto = await RemoteDataService.GetRechargesAutomaticAmounts(GetRechargesAmounts.Request.Create(phoneNumber, threshold));
                                isThresholdType = false;
                            }
                            else
                            {
                                dto = await RemoteDataService.GetRechargesAutomaticThreshold(GetRechargesAmounts.Request.Create(phoneNumber));
                                isThresholdType = true;
                            }
                            break;
                        default:
                            throw new NotImplementedException("Unhandler recharge type for recharge amounts.");
                    }

                    SyncLocalData(dto, rechargeType, lastThreshold);
                    // The sync time is saved only after the local store was replaced, so an
                    // exception from SyncLocalData leaves the old time in place.
                    PreferencesHandler.Set(prefKey, currentDateTime.ToSeconds());
                }
                catch (Exception ex)
                {
                    ExceptionProvider.Instance.ProcessServerExpection(ex);
                }
            }

            // dto stays null when no fetch ran or the remote call threw, and then the stored rows
            // are used; if only SyncLocalData threw, the fetched data is still returned.
            return dto != null ? RechargeAmount.Create(isThresholdType ? dto.ListThreshold : dto.List, rechargeType, lastThreshold) : LocalDataService.FindBy(rechargeType);
        }

        #region private methods
        /// <summary>
        /// Deletes every stored row for the type and inserts the new ones, so rows from an earlier
        /// threshold do not survive.
        /// </summary>
        public void SyncLocalData(GetRechargesAmounts.Response dto, RechargeType rechargeType, string lastThreshold)
        {
            var items = RechargeAmount.Create(isThresholdType ? dto.ListThreshold : dto.List, rechargeType, lastThreshold);
            RemoveBy(rechargeType);
            Add(items);
        }
        private string GetPrefKeyBy(RechargeType rechargeType, string threshold)
        {
            string prefKey = string.Empty;
            switch (rechargeType)
            {
                case RechargeType.Online:
                    prefKey = "sync_recharges_online_amounts";
                    break;
                case RechargeType.Fast:
                    prefKey = "sync_recharges_fast_amounts";
                    break;
                case RechargeType.Automatic:
                    // Automatic keeps two separate sync times: an empty threshold maps to the
                    // automatic_amounts key, any other value to the automatic_threshold key.
                    prefKey = string.IsNullOrEmpty(threshold) ? "sync_recharges_automatic_amounts" : "sync_recharges_automatic_threshold";
                    break;
                default:
                    throw new NotImplementedException("Unhandler recharge type for recharge amounts.");
            }
            return prefKey;
        }
        
        #endregion
        public bool RemoveBy(RechargeType rechargeType)
        {
            return LocalDataService.DeleteBy(rechargeType);
        }
    }

}
