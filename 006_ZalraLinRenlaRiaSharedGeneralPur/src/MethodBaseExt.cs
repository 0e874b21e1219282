/*
 * Extension that returns a method's first attribute of a given type, searching inherited
 * attributes too, cast to T.
 */
using System;
using System.Linq;
using System.Reflection;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils
{
    public static class MethodBaseExt
    {
        public static T GetAttribute<T>(this MethodBase input, Type attributeType) where T : Attribute
        {
            // Returns null when nothing matches; the cast throws if the found attribute isn't a T.
            return (T) input
                           .GetCustomAttributes(attributeType, true)
                           .FirstOrDefault();
        }
    }
}
