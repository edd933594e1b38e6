using System;
using System.Linq;
using System.Reflection;
using SQLite;

namespace calsato.Data.Models
{
    /// <summary>
    /// Content equality of the stored models: two rows are equal when every mapped column holds
    /// the same value, so a changed row from the web API is told apart from the stored one.
    /// </summary>
    internal static class ModelEquality
    {
        public static bool SameColumns<T>(T a, T b) where T : class
        {
            if (ReferenceEquals(a, b)) return true;
            if (a == null || b == null) return false;
            return typeof(T).GetRuntimeProperties()
                .Where(p => p.GetCustomAttribute<ColumnAttribute>() != null && p.CanRead)
                .All(p => Equals(p.GetValue(a), p.GetValue(b)));
        }
    }

    public partial class Amenities
    {
        public bool Equals(Amenities other) => ModelEquality.SameColumns(this, other);
    }

    public partial class Calsato
    {
        public bool Equals(Calsato other) => ModelEquality.SameColumns(this, other);
    }

    public partial class Gallery
    {
        public bool Equals(Gallery other) => ModelEquality.SameColumns(this, other);
    }

    public partial class ParkPass
    {
        public bool Equals(ParkPass other) => ModelEquality.SameColumns(this, other);
    }

    public partial class Parks
    {
        public bool Equals(Parks other) => ModelEquality.SameColumns(this, other);
    }

    public partial class Notices
    {
        public bool Equals(Notices other) => ModelEquality.SameColumns(this, other);
    }
}
