/*
 * Holds container helpers: an Assembly extension that lists its types even when some of them fail
 * to load, an exception reporting several implementations found for one type, and a
 * string-to-object map of named constructor parameter overrides with one shared default instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace calsato.TinyIoC
{
    public static class AssemblyExtensions
    {
        public static Type[] SafeGetTypes(this System.Reflection.Assembly assembly)
        {
            try
            {
                return assembly.GetTypes().Where(t => t != null).ToArray();
            }
            catch (System.Reflection.ReflectionTypeLoadException e)
            {
                // The exception's Types array holds null wherever a type could not load, so only
                // the loadable types are kept.
                return e.Types.Where(t => t != null).ToArray();
            }
        }
    }

    /// <summary>
    /// Error resolving types with TinyIoC
    /// </summary>
    [Serializable]
    public class TinyIoCAutoRegistrationException : Exception
    {
        const string ERROR_TEXT = "Duplicate implementation of type {0} found ({1}).";

        public TinyIoCAutoRegistrationException(IEnumerable<Type> types)
            : base(GetText(types))
        {
            Types = types;
        }

        private static string GetText(IEnumerable<Type> types)
        {
            // The first type heads the message. With X.IFoo, X.Foo the text reads "Duplicate
            // implementation of type X.IFoo found (X.IFoo, X.Foo)." An empty sequence makes
            // ElementAt and Aggregate throw.
            var name = types.ElementAt(0).FullName;
            var implementations = types.Select(t => t.ToString()).Aggregate((s1, s2) => s1 + ", " + s2);
            var text = string.Format(ERROR_TEXT, name, implementations);
            return text;
        }

        public IEnumerable<Type> Types { get; private set; }
    }

    /// <summary>
    /// Represents overloads for including additional constructor parameters in DI
    /// </summary>
    public sealed class NamedParameterOverloads : Dictionary<string, object>
    {
        /// <summary>
        /// Every caller of Default gets this same instance.
        /// </summary>
        private static readonly NamedParameterOverloads _Default = new NamedParameterOverloads();

        public NamedParameterOverloads()
        {
        }

        public NamedParameterOverloads(IDictionary<string, object> data)
            : base(data)
        {
        }

        public static NamedParameterOverloads Default
        {
            get { return _Default; }
        }
    }
}
