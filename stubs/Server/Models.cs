// Stand-in for the parks web API: the records it keeps and sends. The JSON names and date formats
// are those the app's models map (001_calsato/src/Data/Models), so its Json.NET reads them as is.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace calsato.Server
{
    /// <summary>
    /// A park as the app's Parks model reads it (parks/ and park/?n=).
    /// </summary>
    public sealed class ParkRecord
    {
        [JsonPropertyName("id")] public string Id { get; set; }
        /// <summary>The park's name; the app reads it from "title".</summary>
        [JsonPropertyName("title")] public string Name { get; set; }
        [JsonPropertyName("sub")] public string Subhead { get; set; }
        /// <summary>ISO date; the app's Parks.Modified has no converter. Data.UpdatePark sets it.</summary>
        [JsonPropertyName("modified")] public DateTime? Modified { get; set; }
        [JsonPropertyName("imageUrl")] public string ImageUrl { get; set; }
        [JsonPropertyName("imageTitle")] public string ImageTitle { get; set; }
        [JsonPropertyName("imageDescription")] public string ImageDescription { get; set; }
        [JsonPropertyName("imageShare")] public string ImageShare { get; set; }
        /// <summary>The park's description; the app reads it from "text".</summary>
        [JsonPropertyName("text")] public string Body { get; set; }
        [JsonPropertyName("schedule")] public string Schedule { get; set; }
        [JsonPropertyName("url")] public string Url { get; set; }
        [JsonPropertyName("twitter")] public string Twitter { get; set; }
        [JsonPropertyName("facebookid")] public string FacebookId { get; set; }
        [JsonPropertyName("facebook")] public string Facebook { get; set; }
        [JsonPropertyName("street")] public string Street { get; set; }
        [JsonPropertyName("city")] public string City { get; set; }
        [JsonPropertyName("zip")] public string Zip { get; set; }
        [JsonPropertyName("phone")] public string Phone { get; set; }
        [JsonPropertyName("reservable")] public bool? Reservable { get; set; }
        [JsonPropertyName("online_reservable")] public bool? OnlineReservable { get; set; }
        [JsonPropertyName("reserve_url")] public string ReserveUrl { get; set; }
        [JsonPropertyName("reserve_phone")] public string ReservePhone { get; set; }
        [JsonPropertyName("nearby")] public string Nearby { get; set; }
        [JsonPropertyName("latitude")] public double? Latitude { get; set; }
        [JsonPropertyName("longitude")] public double? Longitude { get; set; }
        [JsonPropertyName("short")] public string Short { get; set; }
        /// <summary>The key of park/?n={tag}.</summary>
        [JsonPropertyName("tag")] public string Tag { get; set; }
        [JsonPropertyName("fees")] public List<FeeRecord> Fees { get; set; } = new List<FeeRecord>();
        /// <summary>Amenity titles, e.g. "Camping" (the app's AmenitiesUtil names).</summary>
        [JsonPropertyName("amenities")] public List<string> Amenities { get; set; } = new List<string>();
        [JsonPropertyName("units")] public List<UnitRecord> Units { get; set; } = new List<UnitRecord>();
        [JsonPropertyName("downloads")] public List<DownloadRecord> Downloads { get; set; } = new List<DownloadRecord>();
        [JsonPropertyName("gallery")] public GalleryRecord Gallery { get; set; } = new GalleryRecord();
        /// <summary>Not nullable in the app, so always sent.</summary>
        [JsonPropertyName("accessible")] public bool Accessible { get; set; }
        /// <summary>Sent as plain text; the app's AccessPageTextConverter also takes {text}.</summary>
        [JsonPropertyName("accessibility_page")] public string AccessibilityPage { get; set; }
    }

    public sealed class FeeRecord
    {
        /// <summary>The fee's name; the app stores "title" in its type column.</summary>
        [JsonPropertyName("title")] public string Title { get; set; }
        [JsonPropertyName("label")] public string Label { get; set; }
        [JsonPropertyName("title_override")] public string TitleOverride { get; set; }
        /// <summary>A string in the app's model, e.g. "10.00".</summary>
        [JsonPropertyName("amount")] public string Amount { get; set; }
        [JsonPropertyName("suffix")] public string Suffix { get; set; }
        [JsonPropertyName("notes")] public string Notes { get; set; }
        [JsonPropertyName("grouping")] public string Grouping { get; set; }
        /// <summary>The owning park's id; filled in by the server.</summary>
        [JsonPropertyName("park")] public string Park { get; set; }
    }

    public sealed class UnitRecord
    {
        [JsonPropertyName("name")] public string Name { get; set; }
        /// <summary>The street; the app reads it from "address".</summary>
        [JsonPropertyName("address")] public string Street { get; set; }
        [JsonPropertyName("city")] public string City { get; set; }
        [JsonPropertyName("zip")] public string Zip { get; set; }
        [JsonPropertyName("phone")] public string Phone { get; set; }
        [JsonPropertyName("facebook")] public string Facebook { get; set; }
        [JsonPropertyName("latitude")] public double? Latitude { get; set; }
        [JsonPropertyName("longitude")] public double? Longitude { get; set; }
        /// <summary>The owning park's id; filled in by the server.</summary>
        [JsonPropertyName("park")] public string Park { get; set; }
    }

    public sealed class DownloadRecord
    {
        [JsonPropertyName("url")] public string Url { get; set; }
        [JsonPropertyName("file")] public string File { get; set; }
        [JsonPropertyName("title")] public string Title { get; set; }
        [JsonPropertyName("filename")] public string Filename { get; set; }
        [JsonPropertyName("type")] public string Type { get; set; }
        /// <summary>MD5 of the url (hex), computed by the server when the data leaves it empty.</summary>
        [JsonPropertyName("checksum")] public string Checksum { get; set; }
        /// <summary>The owning park's id; filled in by the server.</summary>
        [JsonPropertyName("park")] public string Park { get; set; }
    }

    /// <summary>
    /// The app's GalleryJson: singular capitalised keys, each a list of media items.
    /// </summary>
    public sealed class GalleryRecord
    {
        [JsonPropertyName("VTour")] public List<MediaRecord> VTours { get; set; } = new List<MediaRecord>();
        [JsonPropertyName("Image")] public List<MediaRecord> Images { get; set; } = new List<MediaRecord>();
        [JsonPropertyName("Video")] public List<MediaRecord> Videos { get; set; } = new List<MediaRecord>();
    }

    public sealed class MediaRecord
    {
        [JsonPropertyName("url")] public string Url { get; set; }
        /// <summary>"vtour", "image" or "video", set by the server from the list it is in.</summary>
        [JsonPropertyName("type")] public string Type { get; set; }
        [JsonPropertyName("title")] public string Title { get; set; }
        [JsonPropertyName("description")] public string Description { get; set; }
        /// <summary>The owning park's id; filled in by the server.</summary>
        [JsonPropertyName("park")] public string Park { get; set; }
    }

    /// <summary>
    /// A park pass. passes/ sends the app's ParkPass fields (id, url, text, title, modified);
    /// passdetails/ sends the whole record, including the detail fields ParkPassUtil reads (no JSON
    /// names for those exist in the app yet: they are the property names in camel case, which
    /// Json.NET matches to the properties whatever the case).
    /// </summary>
    public sealed class PassRecord
    {
        [JsonPropertyName("id")] public string Id { get; set; }
        [JsonPropertyName("url")] public string Url { get; set; }
        [JsonPropertyName("text")] public string Text { get; set; }
        [JsonPropertyName("title")] public string Title { get; set; }
        /// <summary>Unix milliseconds (the app's IntDateTimeConverter).</summary>
        [JsonPropertyName("modified"), JsonConverter(typeof(UnixMsDateConverter))]
        public DateTime? Modified { get; set; }

        [JsonPropertyName("passLabelId")] public string PassLabelId { get; set; }
        [JsonPropertyName("labelId")] public string LabelId { get; set; }
        [JsonPropertyName("centerTitle")] public string CenterTitle { get; set; }
        [JsonPropertyName("centerTitleIconUrl")] public string CenterTitleIconUrl { get; set; }
        [JsonPropertyName("description")] public string Description { get; set; }
        [JsonPropertyName("iMobilePurchaseLimitPerTransaction")] public int? IMobilePurchaseLimitPerTransaction { get; set; }
        /// <summary>Price lines in the app's FeeItem shape {label, cost}.</summary>
        [JsonPropertyName("prices")] public List<PriceRecord> Prices { get; set; } = new List<PriceRecord>();
        [JsonPropertyName("activities")] public List<string> Activities { get; set; } = new List<string>();
        [JsonPropertyName("headerImageUrl")] public string HeaderImageUrl { get; set; }
        [JsonPropertyName("headerImageThumbnailUrl")] public string HeaderImageThumbnailUrl { get; set; }
        [JsonPropertyName("heroImageUrl")] public string HeroImageUrl { get; set; }
        [JsonPropertyName("heroImageThumbnailUrl")] public string HeroImageThumbnailUrl { get; set; }
        [JsonPropertyName("onlyRefundReason")] public string OnlyRefundReason { get; set; }
        [JsonPropertyName("seeWebsiteToPurchase")] public bool? SeeWebsiteToPurchase { get; set; }
        /// <summary>ISO dates; non-nullable DateTime in ParkPassUtil, so always sent.</summary>
        [JsonPropertyName("calendarSalesStartDateTime")] public DateTime CalendarSalesStartDateTime { get; set; }
        [JsonPropertyName("calendarSalesEndDateTime")] public DateTime CalendarSalesEndDateTime { get; set; }
    }

    public sealed class PriceRecord
    {
        [JsonPropertyName("label")] public string Label { get; set; }
        [JsonPropertyName("cost")] public string Cost { get; set; }
    }

    /// <summary>
    /// A notice as the app's Notices model reads it (ISO dates). Tags are the ids of the parks it
    /// concerns; a global notice concerns them all.
    /// </summary>
    public sealed class NoticeRecord
    {
        [JsonPropertyName("uuid")] public string Uuid { get; set; }
        [JsonPropertyName("id")] public string Id { get; set; }
        [JsonPropertyName("title")] public string Title { get; set; }
        [JsonPropertyName("message")] public string Message { get; set; }
        [JsonPropertyName("blurb")] public string Blurb { get; set; }
        /// <summary>"alert", "promotion", "burnban" or "closure".</summary>
        [JsonPropertyName("type")] public string Type { get; set; }
        [JsonPropertyName("tags")] public List<string> Tags { get; set; } = new List<string>();
        [JsonPropertyName("global")] public bool? Global { get; set; }
        [JsonPropertyName("start")] public DateTime? Start { get; set; }
        [JsonPropertyName("end")] public DateTime? End { get; set; }
        [JsonPropertyName("closures")] public List<ClosureRecord> Closures { get; set; } = new List<ClosureRecord>();
        [JsonPropertyName("parkClosed")] public bool? ParkClosed { get; set; }
        [JsonPropertyName("modified")] public DateTime? Modified { get; set; }
    }

    public sealed class ClosureRecord
    {
        [JsonPropertyName("start")] public DateTime? Start { get; set; }
        [JsonPropertyName("end")] public DateTime? End { get; set; }
    }

    /// <summary>
    /// An event (the app's Generic/Event). Park is the id of the park it is held at; it is kept
    /// here and not sent (events/ and parkevents/ send start, end, description, title, url and
    /// location only).
    /// </summary>
    public sealed class EventRecord
    {
        /// <summary>The name of an event's page: the last part of its url.</summary>
        public static string PageOf(string url) => (url ?? "").TrimEnd('/').Split('/').Last();

        [JsonPropertyName("park")] public string Park { get; set; }
        /// <summary>ISO; not nullable in the app, so always sent.</summary>
        [JsonPropertyName("start")] public DateTime Start { get; set; }
        [JsonPropertyName("end")] public DateTime End { get; set; }
        [JsonPropertyName("description")] public string Description { get; set; }
        [JsonPropertyName("title")] public string Title { get; set; }
        [JsonPropertyName("url")] public string Url { get; set; }
        [JsonPropertyName("location")] public string Location { get; set; }
        /// <summary>Its contact on the event's page (not sent in the lists); the park's name and phone when missing.</summary>
        [JsonPropertyName("contact")] public string Contact { get; set; }
        [JsonPropertyName("phone")] public string Phone { get; set; }
        [JsonPropertyName("email")] public string Email { get; set; }
    }

    /// <summary>
    /// A message as the app's Notification model reads it (messages/ and AllMessages/).
    /// </summary>
    public sealed class MessageRecord
    {
        [JsonPropertyName("id")] public int Id { get; set; }
        /// <summary>"MM/dd/yyyy hh:mm tt", en-US.</summary>
        [JsonPropertyName("createDate"), JsonConverter(typeof(UsDateConverter))]
        public DateTime? CreateDate { get; set; }
        [JsonPropertyName("message")] public string Text { get; set; }
        [JsonPropertyName("url")] public string Url { get; set; }
        [JsonPropertyName("type")] public string Type { get; set; }
        [JsonPropertyName("messageRead")] public bool MessageRead { get; set; }
        /// <summary>True once the message has expired: messages/ leaves it out, AllMessages/ keeps it.</summary>
        [JsonPropertyName("expires")] public bool Expires { get; set; }
        /// <summary>Image bytes, sent as base64 (Json.NET's byte[]).</summary>
        [JsonPropertyName("image")] public byte[] Image { get; set; }
    }

    /// <summary>
    /// The fields the passport rows and saved parks share (the app's Passport and Saved models).
    /// Dates are "MM/dd/yyyy hh:mm tt", en-US.
    /// </summary>
    public abstract class UserRow
    {
        [JsonPropertyName("id")] public long Id { get; set; }
        [JsonPropertyName("userEmail")] public string UserEmail { get; set; }
        [JsonPropertyName("parkName")] public string ParkName { get; set; }
        [JsonPropertyName("deleted")] public bool? Deleted { get; set; }
        [JsonPropertyName("createBy")] public string CreateBy { get; set; }
        [JsonPropertyName("updateBy")] public string UpdateBy { get; set; }
        [JsonPropertyName("createDate"), JsonConverter(typeof(UsDateConverter))]
        public DateTime? CreateDate { get; set; }
        [JsonPropertyName("updateDate"), JsonConverter(typeof(UsDateConverter))]
        public DateTime? UpdateDate { get; set; }
        [JsonPropertyName("version")] public int? Version { get; set; }

        internal UserRow CopyRow() => (UserRow)MemberwiseClone();
    }

    /// <summary>A passport visit (api/passport/...).</summary>
    public sealed class PassportRow : UserRow
    {
        /// <summary>Not nullable in the app; a save without it is refused.</summary>
        [JsonPropertyName("visitDate"), JsonConverter(typeof(UsDateConverter)), JsonPropertyOrder(1)]
        public DateTime? VisitDate { get; set; }
        [JsonPropertyName("notes"), JsonPropertyOrder(1)] public string Notes { get; set; }
    }

    /// <summary>A saved (favourite) park (api/favorites/...).</summary>
    public sealed class SavedRow : UserRow
    {
    }

    /// <summary>
    /// Dates as the app's DateFormatConverter "MM/dd/yyyy hh:mm tt" writes and reads them, e.g.
    /// "07/04/2023 02:30 PM". Reading also takes the same pattern with another date separator or
    /// lower-case am/pm (as other device cultures write it), 24-hour times and ISO dates.
    /// </summary>
    public sealed class UsDateConverter : JsonConverter<DateTime?>
    {
        public const string Format = "MM/dd/yyyy hh:mm tt";

        private static readonly string[] Formats =
        {
            "MM/dd/yyyy hh:mm tt", "M/d/yyyy h:mm tt", "MM/dd/yyyy hh:mm:ss tt", "M/d/yyyy h:mm:ss tt",
            "MM/dd/yyyy HH:mm", "MM/dd/yyyy HH:mm:ss", "MM/dd/yyyy", "M/d/yyyy",
        };

        public static string Write(DateTime value) => value.ToString(Format, CultureInfo.InvariantCulture);

        public static bool TryParse(string text, out DateTime value)
        {
            value = default;
            if (string.IsNullOrWhiteSpace(text)) return false;
            var t = text.Trim();
            if (DateTime.TryParseExact(t, "o", CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out value)) return true;
            var us = t.Replace('.', '/').Replace('-', '/').ToUpperInvariant().Replace("A.M.", "AM").Replace("P.M.", "PM");
            if (DateTime.TryParseExact(us, Formats, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out value)) return true;
            return DateTime.TryParse(t, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out value);
        }

        public override DateTime? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            if (reader.TokenType == JsonTokenType.Null) return null;
            var text = reader.GetString();
            if (string.IsNullOrWhiteSpace(text)) return null;
            if (TryParse(text, out var value)) return value;
            throw new JsonException($"not a date in the form {Format}: {text}");
        }

        public override void Write(Utf8JsonWriter writer, DateTime? value, JsonSerializerOptions options)
        {
            if (value == null) writer.WriteNullValue();
            else writer.WriteStringValue(Write(value.Value));
        }
    }

    /// <summary>
    /// Dates as the app's IntDateTimeConverter reads them: milliseconds since 1970 UTC, as a number.
    /// Reading also takes "/Date(ms)/" and ISO strings (the seed uses ISO).
    /// </summary>
    public sealed class UnixMsDateConverter : JsonConverter<DateTime?>
    {
        public override DateTime? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            switch (reader.TokenType)
            {
                case JsonTokenType.Null:
                    return null;
                case JsonTokenType.Number:
                    return DateTimeOffset.FromUnixTimeMilliseconds(reader.GetInt64()).UtcDateTime;
                case JsonTokenType.String:
                    var text = reader.GetString();
                    var ms = text.Replace("/Date(", "").Replace(")/", "");
                    if (long.TryParse(ms, NumberStyles.Integer, CultureInfo.InvariantCulture, out var n))
                        return DateTimeOffset.FromUnixTimeMilliseconds(n).UtcDateTime;
                    return DateTimeOffset.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal).UtcDateTime;
                default:
                    throw new JsonException("not a date: " + reader.TokenType);
            }
        }

        public override void Write(Utf8JsonWriter writer, DateTime? value, JsonSerializerOptions options)
        {
            if (value == null) { writer.WriteNullValue(); return; }
            var utc = value.Value.Kind == DateTimeKind.Local ? value.Value.ToUniversalTime() : DateTime.SpecifyKind(value.Value, DateTimeKind.Utc);
            writer.WriteNumberValue(new DateTimeOffset(utc).ToUnixTimeMilliseconds());
        }
    }

    /// <summary>One terms text (disclaimer or EULA) as the fetchdisclaimer answer lists it.</summary>
    public sealed class TermsRecord
    {
        public int EulaId { get; set; }
        public string EulaTitle { get; set; }
        public string EulaText { get; set; }
        public string EulaType { get; set; }
        public string EulaVersion { get; set; }
        public string EulaEffectiveDate { get; set; }
        public string EulaLastDate { get; set; }
    }

    /// <summary>A newsletter sign-up: the app's key, the address and the chosen topics.</summary>
    public sealed class SubscriptionRecord
    {
        [JsonPropertyName("key")] public string Key { get; set; }
        [JsonPropertyName("email")] public string Email { get; set; }
        [JsonPropertyName("topics")] public List<string> Topics { get; set; }
    }
}
