/*
 * Reflection helpers: property lookup through runtime reflection, and a walk up a type's base
 * chain that tests whether it derives from a given open generic type.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace ZalraLin.RenlaRia.Common.Utils.Extensions
{
    public static class TypeExt
    {
        public static IEnumerable<PropertyInfo> GetProperties(Type type)
        {
            return type.GetRuntimeProperties();
        }

        public static bool IsSubclassOfRawGeneric(this TypeInfo type, TypeInfo generic)
        {
            // Starts at the type itself and climbs base types only, not interfaces; a step matches
            // when its generic definition equals generic, so List<int> matches List<>.
            for (var current = type; current != null; current = current.BaseType?.GetTypeInfo())
            {
                if (current.IsGenericType && current.GetGenericTypeDefinition() == generic.AsType())
                    return true;
            }
            return false;
        }

        public static PropertyInfo GetProperty(Type type, string name)
        {
            return type.GetRuntimeProperty(name);
        }
    }
}
