using System;
using SQLite;

namespace calsato.Data.Models
{
    /// <summary>
    /// One cached terms text (disclaimer 3381, EULA 3380) as fetched from the web API.
    /// </summary>
    [Table("terms")]
    public class Terms
    {
        public int terms_id { get; set; }
        public string terms_text { get; set; }
        public string terms_title { get; set; }
        public string terms_type { get; set; }
        public string terms_version { get; set; }
        public DateTime terms_effective_date { get; set; }
        public bool terms_force_accept { get; set; }
        public DateTime terms_last_date { get; set; }
    }

    /// <summary>
    /// One terms item of the web API's fetchdisclaimer answer; the dates are text.
    /// </summary>
    public class TermsEula
    {
        public int EulaId { get; set; }
        public string EulaTitle { get; set; }
        public string EulaText { get; set; }
        public string EulaType { get; set; }
        public string EulaVersion { get; set; }
        public string EulaEffectiveDate { get; set; }
        public string EulaLastDate { get; set; }
    }
}
