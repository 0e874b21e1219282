/*
 * Implements IRenlaRiaResponse directly rather than through EmptyResponse, so it carries only
 * informativa and the semaforoRosso flag.
 */
using Newtonsoft.Json;
using System;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Registration
{
    public class RegistrationGetEmailInfo
    {
        public class Response: IRenlaRiaResponse
        {
            [JsonProperty(PropertyName = "informativa")]
            public String Informativa { get; set; }

            [JsonProperty(PropertyName = "semaforoRosso")]
            public bool? InvalidData { get; set; }

        }

    }
}
