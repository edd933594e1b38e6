using System;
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
        public IAccount AuthUser1 { get; set; }

        [Ignore]
        public Exception Error { get; set; }
    }
}
