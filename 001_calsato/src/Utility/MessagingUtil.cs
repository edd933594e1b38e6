/*
 * Holds only its own log tag; the class has no other members.
 */
using Newtonsoft.Json;
using Plugin.Connectivity;
using calsato.Data;
using calsato.Data.Models;
using calsato.Data.ViewModel;
using Connectivity = calsato.Data.ViewModel.Connectivity;

namespace calsato.Utility
{
    public static class MessagingUtil
    {
        public static string TAG = "MessagingUtil";
    } // class MessagingUtil
} // namespace calsato.Utility
