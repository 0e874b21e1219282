/*
 * Adds an optional date range to BaseRequest; the traffic-cost requests inherit it, and their
 * Create methods always set both ends.
 */
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils.Attributes;
using Newtonsoft.Json;
using System;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared
{
    public class IntervalDateRequest : BaseRequest
    {
        [QueryStringParameter("startDate")]
        public DateTime? StartDate { get; set; }

        [QueryStringParameter("endDate")]
        public DateTime? EndDate { get; set; }
    }
}
