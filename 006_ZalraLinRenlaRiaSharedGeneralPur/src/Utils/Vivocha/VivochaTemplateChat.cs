/*
 * Plain data shapes for a named template holding a list of field entries, each with text values
 * and visibility and editing flags.
 */
using System.Collections.Generic;

namespace ZalraLin.RenlaRia.Common.Utils.Vivocha
{
    public class VivochaTemplateChat
    {
        public List<Template> data { get; set; }
        public string desc { get; set; }
        public string name { get; set; }

        public class Template
        {
            public string desc { get; set; }
            public bool editable { get; set; }
            public string name { get; set; }
            public string type { get; set; }
            public bool uhidden { get; set; }
            public string value { get; set; }
            public bool visible { get; set; }
            /// <summary>
            /// The @ prefix lets the C# keyword checked serve as the property name, and null means
            /// no value.
            /// </summary>
            public bool? @checked { get; set; }
        }
    }
}
