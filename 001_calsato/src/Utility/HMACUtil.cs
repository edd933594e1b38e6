/*
 * Holds the API key, the signing key and the names of three request headers. Both keys start empty
 * and are writable public static fields.
 */
using System.Security.Cryptography.X509Certificates;
using HtmlAgilityPack;
using Newtonsoft.Json;
using Plugin.Connectivity;
using Plugin.Messaging;
using Plugin.VersionTracking;
using System.IO.Compression;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;
using calsato.Data;
using calsato.Data.Models;
using calsato.Data.Models.Generic;
using calsato.Data.ViewModel;
using Xamarin.Forms.Maps;
using calsato.Utility.NLog;
using EventId = calsato.Data.Models.EventId;

namespace calsato.Utility
{
    public class HMACUtil
    {
        // The API key
        public static string API_KEY = "";

        // HMAC key (for signing)
        public static string HMAC_KEY = "";

        // API headers
        public const string X_API_KEY = "x-api-key";
        /// <summary>
        /// The header names are const, so their values are compiled into every piece of code that
        /// uses them.
        /// </summary>
        public const string X_API_TIMESTAMP = "x-api-timestamp";
        public const string X_API_DATA = "x-api-data";
    } // class HMACUtil
}
