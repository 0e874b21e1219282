/*
 * A request carrying a date range as query-string parameters; both dates are nullable, so either
 * bound may be absent.
 */
namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared {
    using System;
    using Utils.Attributes;

    public class IntervalDateRequest : BaseRequest
    {
        [QueryStringParameter("startDate")]
        public DateTime? StartDate { get; set; }

        [QueryStringParameter("endDate")]
        public DateTime? EndDate { get; set; }
    }
}
