// Stand-in for the parks web API: its in-memory data store. Loaded from the seed (data/seed.json,
// embedded in the assembly) at start; every change lives in memory until Reset() or the end of the
// process. Tests change the data through the methods here while the server runs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace calsato.Server
{
    /// <summary>
    /// The parks, passes, notices, events and messages the server answers from, and each user's
    /// passport visits and saved parks. Thread-safe: every method takes one lock. Reads return
    /// copies; change the data through the Add/Update/Remove/Save/Delete methods.
    /// </summary>
    public sealed class ParksData
    {
        public const string SeedResourceName = "calsato.Server.seed.json";

        /// <summary>
        /// The JSON settings of the seed, the requests and the answers: JSON names as the models
        /// give them, nulls written, comments and trailing commas allowed when reading.
        /// </summary>
        public static readonly JsonSerializerOptions Json = new JsonSerializerOptions
        {
            PropertyNameCaseInsensitive = true,
            ReadCommentHandling = JsonCommentHandling.Skip,
            AllowTrailingCommas = true,
            NumberHandling = JsonNumberHandling.AllowReadingFromString,
            DefaultIgnoreCondition = JsonIgnoreCondition.Never,
            Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
        };

        private readonly object gate = new object();
        private readonly Func<string> readSeed;

        private List<ParkRecord> parks;
        private List<PassRecord> passes;
        private List<NoticeRecord> notices;
        private List<EventRecord> events;
        private List<MessageRecord> messages;
        private readonly Dictionary<string, List<PassportRow>> passports = new Dictionary<string, List<PassportRow>>(StringComparer.Ordinal);
        private readonly Dictionary<string, List<SavedRow>> favorites = new Dictionary<string, List<SavedRow>>(StringComparer.Ordinal);
        private long lastUserRowId;

        private ParksData(Func<string> readSeed)
        {
            this.readSeed = readSeed;
            Reset();
        }

        /// <summary>The data of the seed embedded in this assembly (data/seed.json).</summary>
        public static ParksData FromSeed() => new ParksData(ReadEmbeddedSeed);

        /// <summary>The data of a seed file in the same shape as data/seed.json.</summary>
        public static ParksData FromFile(string path) => new ParksData(() => File.ReadAllText(path));

        /// <summary>
        /// The body of SERVER_STATUS; "ONLINE" unless a test sets something else.
        /// </summary>
        public string ServerStatus
        {
            get { lock (gate) return serverStatus; }
            set { lock (gate) serverStatus = value; }
        }
        private string serverStatus = "ONLINE";

        /// <summary>
        /// The time the server stamps on saved user rows (createDate, updateDate) and compares with
        /// the clientdate of list/clientdate/. Local time by default; tests may set a fixed clock.
        /// </summary>
        public Func<DateTime> Clock
        {
            get { lock (gate) return clock; }
            set { lock (gate) clock = value ?? (() => DateTime.Now); }
        }
        private Func<DateTime> clock = () => DateTime.Now;

        /// <summary>Back to the seed: parks, passes, notices, events and messages as seeded, no user data.</summary>
        public void Reset()
        {
            var seed = JsonSerializer.Deserialize<SeedFile>(readSeed(), Json) ?? new SeedFile();
            lock (gate)
            {
                parks = seed.Parks ?? new List<ParkRecord>();
                passes = seed.Passes ?? new List<PassRecord>();
                notices = seed.Notices ?? new List<NoticeRecord>();
                events = seed.Events ?? new List<EventRecord>();
                messages = seed.Messages ?? new List<MessageRecord>();
                terms = seed.Terms ?? new List<TermsRecord>();
                subscriptions.Clear();
                passports.Clear();
                favorites.Clear();
                lastUserRowId = 0;
                serverStatus = "ONLINE";
            }
        }

        #region Parks

        /// <summary>All parks by name, each with its child rows filled in as sent.</summary>
        public List<ParkRecord> Parks
        {
            get { lock (gate) return parks.OrderBy(p => p.Name, StringComparer.OrdinalIgnoreCase).Select(Sent).ToList(); }
        }

        /// <summary>
        /// The park whose id, tag, name (title) or short name is <paramref name="key"/>, ignoring
        /// case, in that order of preference; null if none.
        /// </summary>
        public ParkRecord GetPark(string key)
        {
            lock (gate) { var p = FindPark(key); return p == null ? null : Sent(p); }
        }

        /// <summary>The park with this tag (or, failing that, this id), as park/?n= finds it.</summary>
        public ParkRecord GetParkByTag(string tag)
        {
            lock (gate)
            {
                var p = parks.FirstOrDefault(x => Same(x.Tag, tag)) ?? parks.FirstOrDefault(x => Same(x.Id, tag));
                return p == null ? null : Sent(p);
            }
        }

        /// <summary>
        /// Changes a park (found as by GetPark) and stamps it modified now (UTC), unless the change
        /// set Modified itself. Returns the park as now sent. Throws KeyNotFoundException.
        /// </summary>
        public ParkRecord UpdatePark(string key, Action<ParkRecord> change)
        {
            lock (gate)
            {
                var p = FindPark(key) ?? throw new KeyNotFoundException("no park " + key);
                var before = p.Modified;
                change(p);
                if (p.Modified == before) p.Modified = UtcNowSeconds();
                return Sent(p);
            }
        }

        /// <summary>Adds a park (stamped modified now when it has no date). Its id must be new.</summary>
        public ParkRecord AddPark(ParkRecord park)
        {
            lock (gate)
            {
                if (string.IsNullOrEmpty(park.Id)) throw new ArgumentException("a park needs an id");
                if (parks.Any(x => Same(x.Id, park.Id))) throw new ArgumentException("there is already a park " + park.Id);
                var p = Clone(park);
                p.Modified ??= UtcNowSeconds();
                parks.Add(p);
                return Sent(p);
            }
        }

        /// <summary>Removes a park (found as by GetPark), with its events; false if none.</summary>
        public bool RemovePark(string key)
        {
            lock (gate)
            {
                var p = FindPark(key);
                if (p == null) return false;
                parks.Remove(p);
                events.RemoveAll(e => Same(e.Park, p.Id));
                return true;
            }
        }

        private ParkRecord FindPark(string key)
        {
            if (string.IsNullOrWhiteSpace(key)) return null;
            key = key.Trim();
            return parks.FirstOrDefault(p => Same(p.Id, key))
                ?? parks.FirstOrDefault(p => Same(p.Tag, key))
                ?? parks.FirstOrDefault(p => Same(p.Name, key))
                ?? parks.FirstOrDefault(p => Same(p.Short, key));
        }

        /// <summary>
        /// A copy of the park as it is sent: each fee, unit, download and gallery item carries the
        /// park's id, each gallery item its list's type, and each download a checksum (the MD5 of
        /// its url when the data has none).
        /// </summary>
        private static ParkRecord Sent(ParkRecord stored)
        {
            var p = Clone(stored);
            p.Fees ??= new List<FeeRecord>();
            p.Units ??= new List<UnitRecord>();
            p.Downloads ??= new List<DownloadRecord>();
            p.Amenities ??= new List<string>();
            p.Gallery ??= new GalleryRecord();
            p.Gallery.VTours ??= new List<MediaRecord>();
            p.Gallery.Images ??= new List<MediaRecord>();
            p.Gallery.Videos ??= new List<MediaRecord>();
            foreach (var f in p.Fees) f.Park = p.Id;
            foreach (var u in p.Units) u.Park = p.Id;
            foreach (var d in p.Downloads)
            {
                d.Park = p.Id;
                if (string.IsNullOrEmpty(d.Checksum) && d.Url != null)
                    d.Checksum = Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(d.Url))).ToLowerInvariant();
            }
            foreach (var (list, type) in new[] { (p.Gallery.VTours, "vtour"), (p.Gallery.Images, "image"), (p.Gallery.Videos, "video") })
            {
                foreach (var m in list) { m.Park = p.Id; m.Type = type; }
            }
            return p;
        }

        #endregion

        #region Passes

        /// <summary>All park passes, in the seed's order.</summary>
        public List<PassRecord> Passes
        {
            get { lock (gate) return passes.Select(Clone).ToList(); }
        }

        /// <summary>The pass whose title, id or passLabelId is <paramref name="name"/>, ignoring case; null if none.</summary>
        public PassRecord GetPass(string name)
        {
            lock (gate) { var p = FindPass(name); return p == null ? null : Clone(p); }
        }

        /// <summary>Changes a pass and stamps it modified now, unless the change set Modified itself.</summary>
        public PassRecord UpdatePass(string name, Action<PassRecord> change)
        {
            lock (gate)
            {
                var p = FindPass(name) ?? throw new KeyNotFoundException("no pass " + name);
                var before = p.Modified;
                change(p);
                if (p.Modified == before) p.Modified = UtcNowSeconds();
                return Clone(p);
            }
        }

        private PassRecord FindPass(string name)
        {
            if (string.IsNullOrWhiteSpace(name)) return null;
            name = name.Trim();
            return passes.FirstOrDefault(p => Same(p.Title, name))
                ?? passes.FirstOrDefault(p => Same(p.Id, name))
                ?? passes.FirstOrDefault(p => Same(p.PassLabelId, name));
        }

        #endregion

        #region Notices

        /// <summary>All notices, in the order they were added.</summary>
        public List<NoticeRecord> Notices
        {
            get { lock (gate) return notices.Select(Clone).ToList(); }
        }

        /// <summary>Adds a notice; a missing uuid is made up, a missing modified is now.</summary>
        public NoticeRecord AddNotice(NoticeRecord notice)
        {
            lock (gate)
            {
                var n = Clone(notice);
                if (string.IsNullOrEmpty(n.Uuid)) n.Uuid = Guid.NewGuid().ToString();
                if (notices.Any(x => Same(x.Uuid, n.Uuid))) throw new ArgumentException("there is already a notice " + n.Uuid);
                n.Modified ??= UtcNowSeconds();
                notices.Add(n);
                return Clone(n);
            }
        }

        /// <summary>Changes the notice with this uuid (or id) and stamps it modified now, unless the change set Modified.</summary>
        public NoticeRecord UpdateNotice(string uuidOrId, Action<NoticeRecord> change)
        {
            lock (gate)
            {
                var n = FindNotice(uuidOrId) ?? throw new KeyNotFoundException("no notice " + uuidOrId);
                var before = n.Modified;
                change(n);
                if (n.Modified == before) n.Modified = UtcNowSeconds();
                return Clone(n);
            }
        }

        public bool RemoveNotice(string uuidOrId)
        {
            lock (gate)
            {
                var n = FindNotice(uuidOrId);
                return n != null && notices.Remove(n);
            }
        }

        private NoticeRecord FindNotice(string key) =>
            notices.FirstOrDefault(n => Same(n.Uuid, key)) ?? notices.FirstOrDefault(n => Same(n.Id, key));

        #endregion

        #region Events

        /// <summary>All events by start time.</summary>
        public List<EventRecord> Events
        {
            get { lock (gate) return SortedEvents(events).ToList(); }
        }

        /// <summary>
        /// The events of the park found as by GetPark (its id, tag, name or short name); null when
        /// there is no such park.
        /// </summary>
        public List<EventRecord> EventsOfPark(string parkName)
        {
            lock (gate)
            {
                var p = FindPark(parkName);
                return p == null ? null : SortedEvents(events.Where(e => Same(e.Park, p.Id))).ToList();
            }
        }

        /// <summary>
        /// The dates of the event whose page is <paramref name="page"/> (the last part of its url):
        /// one event, or each date of a recurring one (the events sharing that url), by start time,
        /// with the park they are held at; null when no event has that page.
        /// </summary>
        public (List<EventRecord> Dates, ParkRecord Park) EventPage(string page)
        {
            lock (gate)
            {
                var dates = SortedEvents(events.Where(e => Same(EventRecord.PageOf(e.Url), page))).ToList();
                return dates.Count == 0 ? (null, null) : (dates, Sent(FindPark(dates[0].Park)));
            }
        }

        /// <summary>Adds an event; its Park is the id of a park (found as by GetPark).</summary>
        public EventRecord AddEvent(EventRecord ev)
        {
            lock (gate)
            {
                var p = FindPark(ev.Park) ?? throw new KeyNotFoundException("no park " + ev.Park);
                var e = Clone(ev);
                e.Park = p.Id;
                events.Add(e);
                return Clone(e);
            }
        }

        /// <summary>Removes the events that match; returns how many.</summary>
        public int RemoveEvents(Func<EventRecord, bool> match)
        {
            lock (gate) return events.RemoveAll(e => match(e));
        }

        private IEnumerable<EventRecord> SortedEvents(IEnumerable<EventRecord> list)
        {
            return list.OrderBy(e => e.Start).ThenBy(e => e.Title, StringComparer.OrdinalIgnoreCase).Select(e =>
            {
                var c = Clone(e);
                if (string.IsNullOrEmpty(c.Location)) c.Location = parks.FirstOrDefault(p => Same(p.Id, c.Park))?.Name;
                return c;
            });
        }

        #endregion

        #region Terms and subscriptions

        private List<TermsRecord> terms = new List<TermsRecord>();
        private readonly List<SubscriptionRecord> subscriptions = new List<SubscriptionRecord>();

        /// <summary>The terms (disclaimer, EULA) with this id.</summary>
        public List<TermsRecord> Terms(int id)
        {
            lock (gate)
            {
                return terms.Where(t => t.EulaId == id).Select(Clone).ToList();
            }
        }

        /// <summary>Newsletter sign-ups received so far.</summary>
        public List<SubscriptionRecord> Subscriptions
        {
            get { lock (gate) return subscriptions.Select(Clone).ToList(); }
        }

        public void AddSubscription(SubscriptionRecord subscription)
        {
            lock (gate) subscriptions.Add(Clone(subscription));
        }

        #endregion

        #region Messages

        /// <summary>All messages, newest first; <paramref name="includeExpired"/> false leaves out those with expires true.</summary>
        public List<MessageRecord> Messages(bool includeExpired = true)
        {
            lock (gate)
            {
                return messages.Where(m => includeExpired || !m.Expires)
                    .OrderByDescending(m => m.CreateDate ?? DateTime.MinValue).ThenByDescending(m => m.Id)
                    .Select(Copy).ToList();
            }
        }

        /// <summary>Adds a message; id 0 gets the next id, a missing createDate is now.</summary>
        public MessageRecord AddMessage(MessageRecord message)
        {
            lock (gate)
            {
                var m = Copy(message);
                if (m.Id == 0) m.Id = messages.Count == 0 ? 1 : messages.Max(x => x.Id) + 1;
                m.CreateDate ??= clock();
                messages.RemoveAll(x => x.Id == m.Id);
                messages.Add(m);
                return Copy(m);
            }
        }

        public bool RemoveMessage(int id)
        {
            lock (gate) return messages.RemoveAll(m => m.Id == id) > 0;
        }

        private static MessageRecord Copy(MessageRecord m) => new MessageRecord
        {
            Id = m.Id, CreateDate = m.CreateDate, Text = m.Text, Url = m.Url, Type = m.Type,
            MessageRead = m.MessageRead, Expires = m.Expires, Image = m.Image,
        };

        #endregion

        #region User data (passport visits, saved parks), per user token

        /// <summary>
        /// The user's passport visits by id. <paramref name="since"/> given: the rows saved or
        /// deleted at or after it, deleted ones included; otherwise the rows not deleted.
        /// </summary>
        public List<PassportRow> Passports(string user, DateTime? since = null)
        {
            lock (gate) return Rows(passports, user, since).Select(r => (PassportRow)r.CopyRow()).ToList();
        }

        /// <summary>
        /// Saves a visit for the user: id 0 gets a new id, otherwise the row with that id is
        /// replaced (or added). The server sets createDate (first save), updateDate (now), version
        /// (one more than before) and deleted (false unless given). Returns the saved row.
        /// </summary>
        public PassportRow SavePassport(string user, PassportRow row)
        {
            if (row.VisitDate == null) throw new ArgumentException("a passport visit needs its visitDate");
            lock (gate) return (PassportRow)Save(Table(passports, user), row, null);
        }

        /// <summary>
        /// Marks the user's visit with this id deleted (when its park name matches, ignoring case)
        /// and stamps it updated now; it then shows only in list/clientdate/. Null if none.
        /// </summary>
        public PassportRow DeletePassport(string user, long id, string parkName)
        {
            lock (gate) return (PassportRow)Delete(Table(passports, user), id, parkName);
        }

        /// <summary>The user's saved parks by id; <paramref name="since"/> as for Passports.</summary>
        public List<SavedRow> Favorites(string user, DateTime? since = null)
        {
            lock (gate) return Rows(favorites, user, since).Select(r => (SavedRow)r.CopyRow()).ToList();
        }

        /// <summary>
        /// Saves a park for the user, as SavePassport does; a row with id 0 whose park the user
        /// has saved before takes that row's place, so each park is saved once.
        /// </summary>
        public SavedRow SaveFavorite(string user, SavedRow row)
        {
            lock (gate)
            {
                var table = Table(favorites, user);
                var samePark = row.Id == 0 ? table.FirstOrDefault(r => Same(r.ParkName, row.ParkName)) : null;
                return (SavedRow)Save(table, row, samePark?.Id);
            }
        }

        /// <summary>Marks the user's saved park deleted, as DeletePassport does.</summary>
        public SavedRow DeleteFavorite(string user, string parkName, long id)
        {
            lock (gate) return (SavedRow)Delete(Table(favorites, user), id, parkName);
        }

        private static List<T> Table<T>(Dictionary<string, List<T>> tables, string user)
        {
            if (string.IsNullOrEmpty(user)) throw new ArgumentException("no user");
            if (!tables.TryGetValue(user, out var list)) tables[user] = list = new List<T>();
            return list;
        }

        private static IEnumerable<UserRow> Rows<T>(Dictionary<string, List<T>> tables, string user, DateTime? since) where T : UserRow
        {
            if (user == null || !tables.TryGetValue(user, out var list)) return Enumerable.Empty<UserRow>();
            var rows = since == null
                ? list.Where(r => r.Deleted != true)
                : list.Where(r => r.UpdateDate != null && r.UpdateDate.Value >= since.Value);
            return rows.OrderBy(r => r.Id).ToList();
        }

        private UserRow Save<T>(List<T> table, T incoming, long? reuseId) where T : UserRow
        {
            if (string.IsNullOrWhiteSpace(incoming.ParkName)) throw new ArgumentException("a row needs its parkName");
            var now = clock();
            var row = (T)incoming.CopyRow();
            if (reuseId != null) row.Id = reuseId.Value;
            if (row.Id == 0) row.Id = ++lastUserRowId;
            else lastUserRowId = Math.Max(lastUserRowId, row.Id);
            var old = table.FirstOrDefault(r => r.Id == row.Id);
            row.CreateDate = old?.CreateDate ?? row.CreateDate ?? now;
            row.CreateBy ??= old?.CreateBy;
            row.UserEmail ??= old?.UserEmail;
            row.UpdateDate = now;
            row.Version = (old?.Version ?? 0) + 1;
            row.Deleted ??= false;
            if (old != null) table[table.IndexOf(old)] = row;
            else table.Add(row);
            return row.CopyRow();
        }

        private UserRow Delete<T>(List<T> table, long id, string parkName) where T : UserRow
        {
            var row = table.FirstOrDefault(r => r.Id == id && r.Deleted != true && Same(r.ParkName, parkName));
            if (row == null) return null;
            row.Deleted = true;
            row.UpdateDate = clock();
            row.Version = (row.Version ?? 0) + 1;
            return row.CopyRow();
        }

        #endregion

        #region Helpers

        private static bool Same(string a, string b) =>
            a != null && b != null && string.Equals(a.Trim(), b.Trim(), StringComparison.OrdinalIgnoreCase);

        private static DateTime UtcNowSeconds()
        {
            var now = DateTime.UtcNow;
            return new DateTime(now.Ticks - now.Ticks % TimeSpan.TicksPerSecond, DateTimeKind.Utc);
        }

        private static T Clone<T>(T value) => JsonSerializer.Deserialize<T>(JsonSerializer.Serialize(value, Json), Json);

        private static string ReadEmbeddedSeed()
        {
            using var stream = typeof(ParksData).Assembly.GetManifestResourceStream(SeedResourceName)
                ?? throw new InvalidOperationException("the seed resource " + SeedResourceName + " is missing");
            using var reader = new StreamReader(stream, Encoding.UTF8);
            return reader.ReadToEnd();
        }

        private sealed class SeedFile
        {
            [JsonPropertyName("parks")] public List<ParkRecord> Parks { get; set; }
            [JsonPropertyName("passes")] public List<PassRecord> Passes { get; set; }
            [JsonPropertyName("notices")] public List<NoticeRecord> Notices { get; set; }
            [JsonPropertyName("events")] public List<EventRecord> Events { get; set; }
            [JsonPropertyName("messages")] public List<MessageRecord> Messages { get; set; }
            [JsonPropertyName("terms")] public List<TermsRecord> Terms { get; set; }
        }

        #endregion
    }
}
