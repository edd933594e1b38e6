/*
 * Plain data holder for a comment tied to a park, mapped to JSON by Newtonsoft attributes; it has
 * no SQLite table attributes, so it is only serialized or deserialized, never stored as a table
 * row.
 */
using Newtonsoft.Json;
using System;
using calsato.Converters;

namespace calsato.Data.Models
{
    public class Comments
    {
        private String comment;
        private DateTime create_date;
        private String park;

        [JsonProperty(PropertyName = "park")]
        public String Park { get { return park; } set { park = value; } }

        /// <summary>
        /// DateTime is not nullable, so a JSON document without "createDate" leaves this at
        /// DateTime.MinValue rather than null.
        /// </summary>
        [JsonProperty(PropertyName = "createDate")]
        public DateTime CreateDate { get { return create_date; } set { create_date = value; } }

        [JsonProperty(PropertyName = "comment")]
        public String Comment { get { return comment; } set { comment = value; } }

    }
}
