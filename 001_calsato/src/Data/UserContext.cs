using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Microsoft.Identity.Client;
using SQLite;

namespace calsato.Data
{
    /// <summary>
    /// The signed-in account: what the sign-in service returns and the Account row keeps.
    /// LoginJson is the login response, e.g. {"username": "...", "todoItems": {"category": true}}.
    /// </summary>
    public class UserContext
    {
        public string Username { get; set; }
        public string DisplayableId { get; set; }
        public string IdToken { get; set; }
        public string LoginJson { get; set; }
        public string SelectedPassportNumber { get; set; }
        public string LivemodeAccessToken { get; set; }
        public string InitialSessionId { get; set; }

        [Ignore]
        public IAccount AuthAccount { get; set; }

        [Ignore]
        public Exception Error { get; set; }

        /// <summary>
        /// The filters the user had checked last (filter ids), kept as JSON in LastFiltersJson.
        /// </summary>
        [Ignore]
        public List<string> lastFilters
        {
            get { return LastFiltersJson == null ? null : JsonConvert.DeserializeObject<List<string>>(LastFiltersJson); }
            set { LastFiltersJson = value == null ? null : JsonConvert.SerializeObject(value); }
        }

        public string LastFiltersJson { get; set; }

        /// <summary>
        /// The passport's names for the account: its address (DisplayableId) and the key its
        /// requests carry (IdToken).
        /// </summary>
        public string email => DisplayableId;

        public string apikey => IdToken;

        /// <summary>
        /// A check-in's context (PassportDaySelectVM): the account (none when signed out), the
        /// device, the park checked in to, the park chosen now and the day's number.
        /// </summary>
        public string userID => Username;

        [Ignore]
        public string deviceID { get; set; }

        [Ignore]
        public Models.Parks WhereYouCheckedIn { get; set; }

        [Ignore]
        public Models.Parks WhereYouAreNow { get; set; }

        [Ignore]
        public string WhatDayYouCheckedIn { get; set; }
    }
}
