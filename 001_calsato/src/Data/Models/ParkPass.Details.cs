/*
 * Adds the fetched details of a pass to ParkPass, each property tied to its field name in the web
 * API answer and, unless ignored, to a column of the pass's table. ModelEquality compares only
 * properties marked as columns, so two passes that differ only in Prices or Activities count as
 * equal.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using calsato.Data.Models.Generic;

namespace calsato.Data.Models
{
    /// <summary>
    /// A pass's details (passdetails/?name=): stored with the pass once fetched; the price lines
    /// and activities only in memory.
    /// </summary>
    public partial class ParkPass
    {
        [SQLite.Column("label_id")]
        [JsonProperty("labelId")]
        public string LabelId { get; set; }

        [SQLite.Column("center_title_icon_url")]
        [JsonProperty("centerTitleIconUrl")]
        public string CenterTitleIconUrl { get; set; }

        /// <summary>
        /// Nullable, so an answer without this field gives null rather than 0. The column name
        /// differs from the JSON name.
        /// </summary>
        [SQLite.Column("purchase_limit")]
        [JsonProperty("iMobilePurchaseLimitPerTransaction")]
        public int? IMobilePurchaseLimitPerTransaction { get; set; }

        [SQLite.Ignore]
        [JsonProperty("prices")]
        public List<FeeItem> Prices { get; set; }

        [SQLite.Ignore]
        [JsonProperty("activities")]
        public List<string> Activities { get; set; }

        [SQLite.Column("header_image_url")]
        [JsonProperty("headerImageUrl")]
        public string HeaderImageUrl { get; set; }

        [SQLite.Column("header_image_thumbnail_url")]
        [JsonProperty("headerImageThumbnailUrl")]
        public string HeaderImageThumbnailUrl { get; set; }

        [SQLite.Column("hero_image_url")]
        [JsonProperty("heroImageUrl")]
        public string HeroImageUrl { get; set; }

        [SQLite.Column("hero_image_thumbnail_url")]
        [JsonProperty("heroImageThumbnailUrl")]
        public string HeroImageThumbnailUrl { get; set; }

        [SQLite.Column("only_refund_reason")]
        [JsonProperty("onlyRefundReason")]
        public string OnlyRefundReason { get; set; }

        /// <summary>
        /// Null when the answer leaves it out, which keeps it apart from an explicit false.
        /// </summary>
        [SQLite.Column("see_website_to_purchase")]
        [JsonProperty("seeWebsiteToPurchase")]
        public bool? SeeWebsiteToPurchase { get; set; }

        /// <summary>
        /// Not nullable: when the answer omits this field, it keeps default(DateTime), which is
        /// DateTime.MinValue.
        /// </summary>
        [SQLite.Column("calendar_sales_start")]
        [JsonProperty("calendarSalesStartDateTime")]
        public DateTime CalendarSalesStartDateTime { get; set; }

        [SQLite.Column("calendar_sales_end")]
        [JsonProperty("calendarSalesEndDateTime")]
        public DateTime CalendarSalesEndDateTime { get; set; }
    }
}
