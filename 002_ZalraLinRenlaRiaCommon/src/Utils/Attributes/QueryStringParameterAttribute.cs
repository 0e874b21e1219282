using System;

namespace ZalraLin.RenlaRia.Common.Utils.Attributes
{
    /// <summary>
    /// Marks a request property that the REST client sends in the query string under the given name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class QueryStringParameterAttribute : Attribute
    {
        public string Name { get; }

        public QueryStringParameterAttribute(string name)
        {
            Name = name;
        }
    }
}
