/*
 * Names the MessagingCenter channels that view models and helpers send and subscribe on, plus a
 * default log tag; each value is just its own name as a string.
 */
namespace calsato.Utility
{
    public static class Channel
    {
        /// <summary>
        /// Logger's tag-less overloads, its analytics methods and its setup errors log under this
        /// tag.
        /// </summary>
        public static readonly string TAG = "Channel";
        public static readonly string HomeShell = "HomeShell";
        public static readonly string MessageDetailVM = "MessageDetailVM";
        /// <summary>
        /// MessageHelper posts its sync notices on this channel.
        /// </summary>
        public static readonly string MessageListVM = "MessageListVM";
        public static readonly string MessageHelper = "MessageHelper";
        public static readonly string SavedHomeVM = "SavedHomeVM";
        public static readonly string TabListViewModel = "TabListViewModel";
        public static readonly string TabMapViewModel = "TabMapViewModel";
        public static readonly string PassportHomeVM = "PassportHomeVM";
        public static readonly string PassportComboSelectVM = "PassportComboSelectVM";
        public static readonly string PassportDaySelectVM = "PassportDaySelectVM";
        public static readonly string PassportParkDetailVM = "PassportParkDetailVM";
        public static readonly string PassportParkSelectVM = "PassportParkSelectVM";
        public static readonly string ParkDetailViewModel = "ParkDetailViewModel";
    } // class Channel
} // namespace calsato.Utility
