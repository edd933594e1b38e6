using System;
using System.Collections.Generic;
using calsato.Utility;

namespace calsato.Data.Sync
{
    /// <summary>
    /// Outcomes of the syncs while the app runs, newest last.
    /// </summary>
    public static class Statistics
    {
        public enum ValueType { Sync_Parks }

        public static List<Tuple<ValueType, string, DateTime>> Values { get; } = new List<Tuple<ValueType, string, DateTime>>();

        public static void Add(ValueType type, string value)
        {
            Values.Add(Tuple.Create(type, value, DateTime.UtcNow));
            Logger.Info(nameof(Statistics), "{0}: {1}", type, value);
        }
    }
}
