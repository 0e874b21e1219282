/*
 * Supplies the recharge amounts offered for each recharge type (online, cash desk, automatic,
 * fast) and wraps the remote calls used to start recharges and check numbers. GetAsync fetches
 * from RemoteDataService only when the stored fetch time for that preference key is over a day
 * old, or when the type, phone number or threshold differ from the previous fetch. Otherwise it
 * answers from two in-memory responses, the local object list or a built-in euro list. Fetched
 * data is written into the inherited object list by SyncLocalData, and the fetch time is stored
 * through PreferencesHandler. The shared isThresholdType flag is set by each fetch and read when
 * building models, choosing between a response's threshold list and its amount list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Common.Enumerators;
using ZalraLin.RenlaRia.Common.Exceptions;
using ZalraLin.RenlaRia.Common.Models;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Recharges;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using ZalraLin.RenlaRia.Common.Utils.Exstensions;

namespace ZalraLin.RenlaRia.Common.BusinessLogic
{
    public class RechargeAmountLogic : BaseLogic<RechargeAmount>
    {
        /// <summary>
        /// Single shared instance, created on first access through the Lazy field; the constructor
        /// is private.
        /// </summary>
        public static RechargeAmountLogic Instance { get => instance.Value; }

        /// <summary>
        /// True when the last fetch was an automatic threshold query, so ListThreshold rather than
        /// List is turned into models. It keeps its value between calls, so cached responses are
        /// read with the flag left by the most recent fetch.
        /// </summary>
        bool isThresholdType;
        /// <summary>
        /// Parameters of the last request that triggered a fetch; a call with any different value
        /// forces a new fetch even within a day.
        /// </summary>
        string lastThreshold;
        string lastPhoneNumber;
        RechargeTypeEnum lastRechargeType;
        /// <summary>
        /// In-memory copies of the last online and cash desk responses, used when no fetch happens
        /// in a call.
        /// </summary>
        GetRechargesAmounts.Response _onlineAmountsCache;
        GetRechargesAmounts.Response _cashDeskAmountsCache;
        private RechargeAmountLogic() { }
        private static readonly Lazy<RechargeAmountLogic> instance = new Lazy<RechargeAmountLogic>(() => new RechargeAmountLogic());

        /// <summary>
        /// With a threshold, asks for the amounts available for it; without one, asks for the
        /// thresholds, and sets isThresholdType to match. Server errors are reported and null is
        /// returned instead of being thrown.
        /// </summary>
        private async Task<GetRechargesAmounts.Response> GetResponseFromRechargeAutomatic(string phoneNumber, string threshold)
        {
            GetRechargesAmounts.Response dto = null;
            try
            {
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
            }
            catch (Exception ex)
            {
                ExceptionProvider.Instance.ProcessServerExpection(ex);
            }
            return dto;
        }

        /// <summary>
        /// currentUnixTimestamp is already one day before now, so the first test is true when the
        /// stored fetch time is older than a day; the stored default of -1 makes it true when no
        /// fetch was ever recorded. Example: stored at 10:00 yesterday and called at 09:00 today,
        /// the shifted time is 09:00 yesterday, which is not later, so only a changed threshold,
        /// phone number or type triggers a fetch.
        /// </summary>
        private bool IsPassedOneDayAfterLastConfig(int currentUnixTimestamp, int lastReqDateTime, string threshold, string phoneNumber, RechargeTypeEnum rechargeType)
        {
            return currentUnixTimestamp  > lastReqDateTime
              || lastThreshold != threshold
              || lastPhoneNumber != phoneNumber
              || lastRechargeType != rechargeType;
        }

        //Passato 1 giorno dall'ultimo update, oppure local copy vuoto, oppure request diversa dall'ultima
        public async Task<IEnumerable<RechargeAmount>> GetAsync(RechargeTypeEnum rechargeType, string phoneNumber = "", string threshold = "")
        {
            this.CleanNullObj();
            // GetPrefKeyBy throws NotImplementedException for any type other than the four it
            // handles, and this runs outside the try, so such a call fails here and never reaches
            // the default case of the switch below.
            string prefKey = GetPrefKeyBy(rechargeType, threshold);
            var currentDateTime = DateTime.Now;
            // Shifted back one day so IsPassedOneDayAfterLastConfig can compare it directly with
            // the stored fetch time.
            int currentUnixTimestamp = currentDateTime.AddDays(-1).ToSeconds();

            // -1 when no fetch time has been stored for this key.
            int lastReqDateTime = PreferencesHandler.GetInt(prefKey, -1);
            GetRechargesAmounts.Response dto = null;

            try
            {
                if (IsPassedOneDayAfterLastConfig(currentUnixTimestamp, lastReqDateTime, threshold, phoneNumber, rechargeType))
                {
                    // Remembered before the fetch, so they are updated even if the fetch then
                    // fails.
                    lastThreshold = threshold;
                    lastPhoneNumber = phoneNumber;
                    lastRechargeType = rechargeType;

                    switch (rechargeType)
                    {
                        case RechargeTypeEnum.Online:
                            dto = await RemoteDataService.GetRechargesOnlineAmounts();
                            _onlineAmountsCache = dto;
                            isThresholdType = false;
                            break;
                        case RechargeTypeEnum.CashDesk:
                            dto = await RemoteDataService.GetCashDeskAmounts();
                            _cashDeskAmountsCache = dto;
                            isThresholdType = false;
                            break;

                        case RechargeTypeEnum.Automatic:
                            // isThresholdType is set inside the helper, according to whether a
                            // threshold was passed.
                            dto = await GetResponseFromRechargeAutomatic(phoneNumber, threshold);
                            break;
                        case RechargeTypeEnum.Fast:
                            // Fast amounts get no in-memory response copy; the fallback below
                            // reads them back from the local object list filled by SyncLocalData.
                            dto = await RemoteDataService.GetRechargesFastAmounts(GetRechargesAmounts.Request.Create(phoneNumber));
                            isThresholdType = false;
                            break;
                        default:
                            return GetDefaultAmounts(rechargeType);
                    }
                    this.SyncLocalData(dto, rechargeType, lastThreshold);
                    // The time is stored only after SyncLocalData succeeds, so a failed fetch or
                    // sync leaves the old time and the next call tries again.
                    PreferencesHandler.Set(prefKey, currentDateTime.ToSeconds());
                }

                // dto is still null when no fetch happened in this call. Each type then falls back
                // to its own source, and automatic always gets the default list here.
                if (dto == null)
                {
                    // se sono offline e rechargeType è uguale a RechargeTypeEnum.Online ottengo dalla cache ram
                    if (rechargeType == RechargeTypeEnum.Online && _onlineAmountsCache != null)
                    {
                        dto = _onlineAmountsCache;
                    }
                    // se sono offline e rechargeType è uguale a RechargeTypeEnum.CashDesk ottengo dalla cache ram
                    else if (rechargeType == RechargeTypeEnum.CashDesk && _cashDeskAmountsCache != null)
                    {
                        dto = _cashDeskAmountsCache;
                    }
                    else if (rechargeType == RechargeTypeEnum.Fast)
                    {
                        return Get().Where(a => a.RechargeType == rechargeType).ToList();
                    }
                    else
                    {
                        return GetDefaultAmounts(rechargeType);
                    }
                }
                // Uses isThresholdType as set by the latest fetch to pick ListThreshold or List.
                return RechargeAmount.Create(isThresholdType ? dto.ListThreshold : dto.List, rechargeType, lastThreshold);
            }
            catch (Exception ex)
            {
              // An exception for an automatic request is reported and null is returned. For other
              // types the error is swallowed and the default amounts are returned below.
              if (rechargeType == RechargeTypeEnum.Automatic) {
                ExceptionProvider.Instance.ProcessServerExpection(ex);
                return null;
              }
            }
            return GetDefaultAmounts(rechargeType);
        }

        /// <summary>
        /// Fallback list built from CreateDefaultAmountsDto and labelled with the last threshold.
        /// </summary>
        IEnumerable<RechargeAmount> GetDefaultAmounts(RechargeTypeEnum rechargeType)
        {
            return RechargeAmount.Create(CreateDefaultAmountsDto(), rechargeType, lastThreshold);
        }

        /// <summary>
        /// Yields one DTO per fixed amount (5, 10, 20, 50 and 100), each labelled in euro with an
        /// empty Occurrence. The sequence is built anew on every enumeration.
        /// </summary>
        IEnumerable<RechargeAmountDto> CreateDefaultAmountsDto()
        {
            var amounts = new[] { "5", "10", "20", "50", "100" };
            foreach (string amount in amounts)
            {
                yield return new RechargeAmountDto
                {
                    Label = new AmountInfoDto { Currency = "€", Value = amount, Occurrence = "" },
                    Value = amount,
                };
            }
        }

        /// <summary>
        /// Replaces every local entry of this recharge type with the models built from dto.
        /// Threshold and amount entries share the Automatic type, so either automatic fetch
        /// replaces both.
        /// </summary>
        public void SyncLocalData(GetRechargesAmounts.Response dto, RechargeTypeEnum rechargeType, string lastThreshold)
        {
            var list = RechargeAmount.Create(isThresholdType ? dto.ListThreshold : dto.List, rechargeType, lastThreshold);
            RemoveBy(rechargeType);
            Add(list);
        }

        /// <summary>
        /// Maps the request to the preferences key that stores its last fetch time. Automatic uses
        /// separate keys depending on whether a threshold is given, so the threshold list and the
        /// per-threshold amounts age independently.
        /// </summary>
        string GetPrefKeyBy(RechargeTypeEnum rechargeType, string threshold)
        {
            string prefKey = string.Empty;
            switch (rechargeType)
            {
                case RechargeTypeEnum.Online:
                    prefKey = "sync_recharges_online_amounts";
                    break;
                case RechargeTypeEnum.Automatic:
                    if (string.IsNullOrEmpty(threshold))
                        prefKey = "sync_recharges_automatic_amounts";
                    else
                        prefKey = "sync_recharges_automatic_threshold";
                    break;
                case RechargeTypeEnum.CashDesk:
                    prefKey = "sync_recharges_cash_desk_amounts";
                    break;
                case RechargeTypeEnum.Fast:
                    prefKey = "sync_recharges_fast_amounts";
                    break;
                default:
                    throw new NotImplementedException("Unhandler recharge type for recharge amounts.");
            }
            return prefKey;
        }

        public void RemoveBy(RechargeTypeEnum rechargeType)
        {
            // Rebuilds objList as a new filtered list instead of removing entries in place.
            objList = objList.Where(x => x.RechargeType != rechargeType).ToList();
        }

        /// <summary>
        /// Returns true when the remote check completes without throwing; any error is reported and
        /// turns into false.
        /// </summary>
        public virtual async Task<bool> CheckPhoneNumber(string phoneNumber)
        {
            try
            {
                await RemoteDataService.CheckPhoneNumber(phoneNumber);
                return true;
            }
            catch (Exception ex)
            {
                ExceptionProvider.Instance.ProcessServerExpection(ex);
                return false;
            }
        }

        /// <summary>
        /// Any failure yields null without being reported.
        /// </summary>
        public virtual async Task<GetRechargeCreditCards.Response> GetRechargeCreditCards()
        {
            try
            {
                return await RemoteDataService.GetRechargeCreditCards();
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Packs the arguments into the request body; a failure of the remote call is rethrown as a
        /// plain Exception.
        /// </summary>
        public virtual async Task<DoOnlineRechargeWithCreditCard.Response> StartOnlineRechargeWithCreditCard(string amount, string phoneNumber, string contractId, string token)
        {
            try
            {
                var body = new DoOnlineRechargeWithCreditCard.Request
                {
                    Amount = amount,
                    PhoneNumber = phoneNumber,
                    ContractId = contractId,
                    Token = token
                };

                return await RemoteDataService.StartOnlineRechargeWithCreditCard(body);
            }
            catch (Exception ex)
            {
                throw new Exception("Exception: {0} \n{1}" + ex.Message);
            }
        }

        /// <summary>
        /// Errors are reported and null is returned, so callers must check for null.
        /// </summary>
        public virtual async Task<CreateCashDeskBarCode.Response> CreateCashDeskBarCode(string amount, string phoneNumber)
        {
            try
            {
                var body = new CreateCashDeskBarCode.Request
                {
                    Amount = amount,
                    PhoneNumber = phoneNumber,
                };
                return await RemoteDataService.CreateCashDeskBarCode(body);
            }
            catch (Exception ex)
            {
                ExceptionProvider.Instance.ProcessServerExpection(ex);
                return null;
            }
        }
    }
}
