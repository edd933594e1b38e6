using System.Collections.Generic;
using calsato.DS;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace calsato.Utility
{
    /// <summary>
    /// The app's own preferences: its files live in the platform's file folders (IFileService),
    /// the park attachments in the device preferences (Xamarin.Essentials), as JSON under the
    /// container and the park.
    /// </summary>
    public static class Preference
    {
        public static readonly string PARKS_DETAIL_CONTAINER = "PARKS_DETAIL";

        /// <summary>
        /// Set once the folder of the preference files is there.
        /// </summary>
        public static bool IsPreferenceFileCreated { get; private set; }

        public static void InitializeSharedPreference()
        {
            DependencyService.Get<IFileService>().GetLocalDirectory();
            IsPreferenceFileCreated = true;
        }

        public static void Set(ParkAttachments attachments)
        {
            Xamarin.Essentials.Preferences.Set(attachments.Key, JsonConvert.SerializeObject(attachments));
        }

        /// <summary>
        /// The names of a park's files on the device by kind; a new one starts from what is stored.
        /// </summary>
        public class ParkAttachments
        {
            [JsonIgnore]
            public string Key { get; }

            public HashSet<string> Facilities { get; set; } = new HashSet<string>();
            public HashSet<string> Trails { get; set; } = new HashSet<string>();
            public HashSet<string> InteractiveMaps { get; set; } = new HashSet<string>();

            public ParkAttachments(string container, string park)
            {
                Key = container + "_" + park;
                var stored = Xamarin.Essentials.Preferences.Get(Key, null);
                if (stored != null) JsonConvert.PopulateObject(stored, this);
            }
        }
    }
}
