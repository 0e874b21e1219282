/*
 * Describes a label as an ordered list of text pieces, each carrying its own bold flag.
 */
namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared {
    using System.Collections.Generic;
    using Newtonsoft.Json;

    public class LabelStruct
    {
        [JsonProperty(PropertyName = "list")]
        public IEnumerable<LabelStructItem> List { get; set; }
    }

    /// <summary>
    /// One piece of a LabelStruct; Bold defaults to false when the key is missing.
    /// </summary>
    public class LabelStructItem {
        [JsonProperty(PropertyName = "value")]
        public string Value { get; set; }

        [JsonProperty(PropertyName = "bold")]
        public bool Bold { get; set; }
    }
}
