// Stand-in for the device part of Xamarin.Essentials 1.8.1 on this machine.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;

namespace Xamarin.Essentials
{
    /// <summary>
    /// Preferences are kept as a JSON object of strings in preferences.json in
    /// FileSystem.AppDataDirectory. The file is read on first use (and again when that folder
    /// changes) and rewritten on every Set and Remove. Numbers are stored in the invariant culture
    /// and a DateTime as its DateTime.ToBinary value, as the real one does. A stored value that
    /// cannot be read as the requested type gives the default.
    /// </summary>
    public static class Preferences
    {
        const string FileName = "preferences.json";

        static readonly object locker = new object();
        static readonly DataContractJsonSerializer serializer = new DataContractJsonSerializer(
            typeof(Dictionary<string, string>),
            new DataContractJsonSerializerSettings { UseSimpleDictionaryFormat = true });

        static string loadedPath;
        static Dictionary<string, string> values;

        /// <summary>
        /// The library also offers Clear, float overloads and overloads taking a sharedName; this
        /// stub has none of them and keeps a single store.
        /// </summary>
        public static void Remove(string key)
        {
            lock (locker)
            {
                var current = Load();
                current.Remove(key);
                Save(current);
            }
        }

        public static bool ContainsKey(string key)
        {
            string value;
            return TryGet(key, out value);
        }

        public static string Get(string key, string defaultValue)
        {
            string value;
            return TryGet(key, out value) ? value : defaultValue;
        }

        public static bool Get(string key, bool defaultValue)
        {
            string text;
            bool value;
            return TryGet(key, out text) && bool.TryParse(text, out value) ? value : defaultValue;
        }

        public static int Get(string key, int defaultValue)
        {
            string text;
            int value;
            return TryGet(key, out text) && int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        public static double Get(string key, double defaultValue)
        {
            string text;
            double value;
            return TryGet(key, out text) && double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        public static long Get(string key, long defaultValue)
        {
            string text;
            long value;
            return TryGet(key, out text) && long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        public static DateTime Get(string key, DateTime defaultValue)
        {
            return DateTime.FromBinary(Get(key, defaultValue.ToBinary()));
        }

        public static void Set(string key, string value)
        {
            // As on the devices, storing null removes the key.
            if (value == null)
            {
                Remove(key);
                return;
            }
            Store(key, value);
        }

        public static void Set(string key, bool value)
        {
            Store(key, value ? "true" : "false");
        }

        public static void Set(string key, int value)
        {
            Store(key, value.ToString(CultureInfo.InvariantCulture));
        }

        public static void Set(string key, double value)
        {
            Store(key, value.ToString("R", CultureInfo.InvariantCulture));
        }

        public static void Set(string key, long value)
        {
            Store(key, value.ToString(CultureInfo.InvariantCulture));
        }

        public static void Set(string key, DateTime value)
        {
            Set(key, value.ToBinary());
        }

        static bool TryGet(string key, out string value)
        {
            lock (locker)
            {
                return Load().TryGetValue(key, out value);
            }
        }

        static void Store(string key, string value)
        {
            lock (locker)
            {
                var current = Load();
                current[key] = value;
                Save(current);
            }
        }

        // Callers hold the lock.
        static Dictionary<string, string> Load()
        {
            var path = Path.Combine(FileSystem.AppDataDirectory, FileName);
            // The cache is keyed only on the folder path, so changes another process makes to
            // preferences.json after the first read are not seen until the data folder changes.
            if (values != null && loadedPath == path)
            {
                return values;
            }

            var loaded = new Dictionary<string, string>();
            if (File.Exists(path))
            {
                try
                {
                    using (var stream = File.OpenRead(path))
                    {
                        loaded = (Dictionary<string, string>)serializer.ReadObject(stream) ?? loaded;
                    }
                }
                catch (SerializationException e)
                {
                    // Because values stays unset after this, every later call rereads the file and
                    // throws again until it is fixed; the device stores behind the library have no
                    // such file.
                    throw new InvalidDataException("The preferences file " + path + " is not a JSON object of strings.", e);
                }
            }
            values = loaded;
            loadedPath = path;
            return values;
        }

        // Writes to a temporary file first so a crash cannot leave half a file behind.
        static void Save(Dictionary<string, string> current)
        {
            string json;
            using (var buffer = new MemoryStream())
            {
                serializer.WriteObject(buffer, current);
                json = Encoding.UTF8.GetString(buffer.ToArray());
            }

            var temporary = loadedPath + ".tmp";
            File.WriteAllText(temporary, json, new UTF8Encoding(false));
            if (File.Exists(loadedPath))
            {
                File.Replace(temporary, loadedPath, null);
            }
            else
            {
                File.Move(temporary, loadedPath);
            }
        }
    }
}
