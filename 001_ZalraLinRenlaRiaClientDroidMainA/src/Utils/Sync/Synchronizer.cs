/*
 * Runs a fixed list of sync steps one after another for an activity. Each step's Execute is called
 * in array order, and an exception from one step does not stop the rest.
 */
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Sync.Concretes;
using System;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Sync
{
    public class Synchronizer
    {
        private ISyncData[] syncDatas;

        public Synchronizer(BaseRenlaRiaActivity activity)
        {
            // Default order: SIM data, then user info, then credit cards, then recharge
            // configurations.
            syncDatas = new ISyncData[] {
                new UserSimSync(activity),
                new UserMeSync(activity),
                new CreditCardsSync(activity),
                new RechargeAutomaticConfigsSync(activity)
            };
        }

        public Synchronizer(BaseRenlaRiaActivity activity, ISyncData[] syncDatas)
        {
            this.syncDatas = syncDatas;
        }

        /// <summary>
        /// Convenience constructor that wraps a single step in a one-element array.
        /// </summary>
        public Synchronizer(BaseRenlaRiaActivity activity, ISyncData syncData)
            : this(activity, new ISyncData[] { syncData }) { }

        public void Start()
        {
            foreach (var item in syncDatas)
            {
                try
                {
                    // Only exceptions thrown synchronously by Execute are caught here. The loop
                    // then goes on to the next step.
                    item.Execute();
                }
                catch (Exception ex)
                {
                    continue;
                }
            }
        }
    }
}
