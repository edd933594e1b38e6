// Stand-in for the parks web API: the HTTP server (ASP.NET Core on 127.0.0.1) and its Main.
// Every answer is computed from ParksData and the request. Started in-process with
// ParksServer.Start(), or as a program with `dotnet run --project stubs/Server [URL]`, which prints
// its URL and runs until Ctrl+C or SIGTERM.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;

namespace calsato.Server
{
    /// <summary>
    /// A running parks web API stand-in. Start one, point the app's API_BASE_URL at BaseUrl, change
    /// the data through Data, and Stop (or Dispose) it.
    /// </summary>
    public sealed class ParksServer : IDisposable
    {
        private readonly WebApplication app;
        private readonly ConcurrentQueue<string> requests = new ConcurrentQueue<string>();
        private int stopped;

        /// <summary>The base URL with its trailing slash, e.g. "http://127.0.0.1:54321/".</summary>
        public string BaseUrl { get; }

        /// <summary>The port it listens on (127.0.0.1 only).</summary>
        public int Port { get; }

        /// <summary>The data it answers from; change it while it runs.</summary>
        public ParksData Data { get; }

        /// <summary>The requests it has had, oldest first, as "METHOD /path?query".</summary>
        public IReadOnlyList<string> Requests => requests.ToArray();

        /// <summary>
        /// Starts a server on 127.0.0.1 with the seed data. <paramref name="url"/> names the port
        /// ("http://127.0.0.1:0" for any free one); its host must be 127.0.0.1 or localhost.
        /// </summary>
        public static ParksServer Start(string url = "http://127.0.0.1:0") => Start(url, null);

        /// <summary>Starts a server answering from <paramref name="data"/> (the seed data when null).</summary>
        public static ParksServer Start(string url, ParksData data)
        {
            if (!Uri.TryCreate(url ?? "http://127.0.0.1:0", UriKind.Absolute, out var uri) || uri.Scheme != Uri.UriSchemeHttp)
                throw new ArgumentException("not an http URL: " + url, nameof(url));
            if (uri.Host != "127.0.0.1" && !string.Equals(uri.Host, "localhost", StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("the parks web API stand-in binds 127.0.0.1 only, not " + uri.Host, nameof(url));
            return new ParksServer(uri.Port, data ?? ParksData.FromSeed());
        }

        private ParksServer(int port, ParksData data)
        {
            Data = data;
            var builder = WebApplication.CreateEmptyBuilder(new WebApplicationOptions
            {
                ApplicationName = typeof(ParksServer).Assembly.GetName().Name,
                ContentRootPath = AppContext.BaseDirectory,
            });
            builder.WebHost.UseKestrelCore().ConfigureKestrel(k =>
            {
                k.AddServerHeader = false;
                k.Listen(IPAddress.Loopback, port);
            });
            // No console lifetime: an in-process server must not take the host's Ctrl+C.
            builder.Services.AddSingleton<IHostLifetime, NoLifetime>();
            app = builder.Build();
            app.Run(Handle);
            app.StartAsync().GetAwaiter().GetResult();

            var address = app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First();
            Port = new Uri(address).Port;
            BaseUrl = $"http://127.0.0.1:{Port}/";
        }

        public void Stop()
        {
            if (Interlocked.Exchange(ref stopped, 1) != 0) return;
            app.StopAsync().GetAwaiter().GetResult();
            app.DisposeAsync().AsTask().GetAwaiter().GetResult();
        }

        public void Dispose() => Stop();

        #region Requests

        private async Task Handle(HttpContext ctx)
        {
            var req = ctx.Request;
            requests.Enqueue(req.Method + " " + req.Path + req.QueryString);
            try
            {
                var segments = (req.Path.Value ?? "/").Split('/', StringSplitOptions.RemoveEmptyEntries)
                    .Select(Uri.UnescapeDataString).ToArray();
                await Route(ctx, segments);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("[calsato.Server] " + req.Method + " " + req.Path + ": " + e);
                if (!ctx.Response.HasStarted) await Error(ctx, 500, "server error: " + e.Message);
            }
        }

        private Task Route(HttpContext ctx, string[] s)
        {
            var method = ctx.Request.Method;
            string At(int i) => i < s.Length ? s[i].ToLowerInvariant() : null;

            // SERVER_STATUS at the root or at the end of any path ({settings}/SERVER_STATUS).
            if (s.Length > 0 && string.Equals(s[^1], "SERVER_STATUS", StringComparison.OrdinalIgnoreCase))
                return Get(ctx, () => Text(ctx, 200, Data.ServerStatus));

            if (s.Length > 1 && At(0) == "media")
                return Get(ctx, () => Media(ctx, string.Join("/", s.Skip(1))));
            if (s.Length == 2 && At(1) == "ids" && (At(0) == "parks" || At(0) == "notices"))
                return Get(ctx, () => Ids(ctx, At(0) == "parks" ? Data.Parks.Select(p => p.Id) : Data.Notices.Select(n => n.Uuid)));

            if (s.Length == 1)
            {
                switch (At(0))
                {
                    case "settings": return Get(ctx, () => Json(ctx, 200, new Dictionary<string, object> { ["InternalIdentifiers"] = Data.Parks.Select(p => p.Id).ToList() }));
                    case "parks": return Get(ctx, () => Parks(ctx));
                    case "park": return Get(ctx, () => Park(ctx));
                    case "passes": return Get(ctx, () => Passes(ctx));
                    case "passdetails": return Get(ctx, () => PassDetails(ctx));
                    case "notices": return Get(ctx, () => Notices(ctx));
                    case "messages": return Get(ctx, () => Json(ctx, 200, Data.Messages(includeExpired: false)));
                    case "allmessages": return Get(ctx, () => Json(ctx, 200, Data.Messages(includeExpired: true)));
                    case "events": return Get(ctx, () => Json(ctx, 200, EventList(ctx, Data.Events)));
                    case "parkevents": return Get(ctx, () => ParkEvents(ctx));
                    case "filters": return Get(ctx, () => Json(ctx, 200, Filters()));
                }
            }
            if (s.Length == 2 && At(0) == "events")
                return Get(ctx, () => EventPage(ctx, s[1]));
            if (s.Length == 3 && At(0) == "fetchdisclaimer" && At(1) == "in" && int.TryParse(s[2], out var termsId))
                return Get(ctx, () => Json(ctx, 200, Data.Terms(termsId)));
            if (s.Length >= 1 && s.Length <= 2 && At(0) == "addsubscription")
                return HttpMethods.IsPost(ctx.Request.Method) ? Subscribe(ctx) : NotAllowed(ctx, "POST");
            if (s.Length >= 3 && At(0) == "api" && (At(1) == "passport" || At(1) == "favorites"))
            {
                var passport = At(1) == "passport";
                var rest = s.Skip(2).ToArray();
                var action = rest[0].ToLowerInvariant();
                if (action == "list" && rest.Length == 1)
                    return User(ctx, "GET", user => Json(ctx, 200, passport ? (object)Data.Passports(user) : Data.Favorites(user)));
                if (action == "list" && rest.Length == 3 && (rest[1].ToLowerInvariant() == "clientdate" || rest[1].ToLowerInvariant() == "date"))
                    return User(ctx, "GET", user => ListSince(ctx, user, passport, rest[2]));
                if (action == "save" && rest.Length == 1)
                    return User(ctx, "POST", user => passport ? SaveRow<PassportRow>(ctx, user, Data.SavePassport) : SaveRow<SavedRow>(ctx, user, Data.SaveFavorite));
                if (action == "delete" && rest.Length >= 3)
                    return User(ctx, "DELETE", user => DeleteRow(ctx, user, passport, rest.Skip(1).ToArray()));
            }
            return Error(ctx, 404, "no such endpoint: " + ctx.Request.Path);
        }

        private async Task Subscribe(HttpContext ctx)
        {
            var subscription = await JsonSerializer.DeserializeAsync<SubscriptionRecord>(ctx.Request.Body);
            if (string.IsNullOrWhiteSpace(subscription?.Email) || !subscription.Email.Contains('@'))
            {
                await Error(ctx, 400, "a sign-up needs an email address");
                return;
            }
            Data.AddSubscription(subscription);
            await Json(ctx, 200, new Dictionary<string, object> { ["status"] = "ok" });
        }

        private static Task Get(HttpContext ctx, Func<Task> answer) =>
            HttpMethods.IsGet(ctx.Request.Method) || HttpMethods.IsHead(ctx.Request.Method) ? answer() : NotAllowed(ctx, "GET");

        private static Task NotAllowed(HttpContext ctx, string allow)
        {
            ctx.Response.Headers["Allow"] = allow;
            return Error(ctx, 405, ctx.Request.Method + " is not allowed here; use " + allow);
        }

        #endregion

        #region Parks content

        private static object RunTime() => DateTime.UtcNow.ToString("yyyy-MM-dd'T'HH:mm:ss'Z'", CultureInfo.InvariantCulture);

        private Task Parks(HttpContext ctx) => Json(ctx, 200, new Dictionary<string, object>
        {
            ["_runtime"] = RunTime(),
            ["parks"] = Data.Parks.Select(WithMediaUrls).ToList(),
        });

        private Task Park(HttpContext ctx)
        {
            var tag = ctx.Request.Query["n"].ToString();
            if (string.IsNullOrWhiteSpace(tag)) return Error(ctx, 400, "park/ needs ?n={tag}");
            var park = Data.GetParkByTag(tag);
            return park == null ? Error(ctx, 404, "no park with tag " + tag) : Json(ctx, 200, WithMediaUrls(park));
        }

        private Task Passes(HttpContext ctx) => Json(ctx, 200, new Dictionary<string, object>
        {
            ["_runtime"] = RunTime(),
            ["pages"] = Data.Passes.Select(p => new Dictionary<string, object>
            {
                ["id"] = p.Id,
                ["url"] = p.Url,
                ["text"] = p.Text,
                ["title"] = p.Title,
                ["modified"] = p.Modified == null ? null : new DateTimeOffset(DateTime.SpecifyKind(p.Modified.Value, DateTimeKind.Utc)).ToUnixTimeMilliseconds(),
            }).ToList(),
        });

        private Task PassDetails(HttpContext ctx)
        {
            var name = ctx.Request.Query["name"].ToString();
            if (string.IsNullOrWhiteSpace(name)) return Error(ctx, 400, "passdetails/ needs ?name={passname}");
            var pass = Data.GetPass(name);
            return pass == null ? Error(ctx, 404, "no pass named " + name) : Json(ctx, 200, pass);
        }

        private Task Notices(HttpContext ctx) => Json(ctx, 200, new Dictionary<string, object>
        {
            ["notices"] = Data.Notices,
        });

        /// <summary>
        /// The filters the app offers, from the parks: a switch per amenity, one for the parks of
        /// the user's passport, and a checkbox per park unit (facility).
        /// </summary>
        private List<Dictionary<string, object>> Filters()
        {
            Dictionary<string, object> Filter(string id, string type) => new Dictionary<string, object>
            {
                ["id"] = id,
                ["group"] = id == "my-passport" ? "My passport parks" : id,
                ["type"] = type,
                ["items"] = new List<object>(),
            };
            var parks = Data.Parks;
            return parks.SelectMany(p => p.Amenities).Distinct().OrderBy(a => a).Select(a => Filter(a, "switch"))
                .Append(Filter("my-passport", "switch"))
                .Concat(parks.SelectMany(p => p.Units).Select(u => u.Name).Distinct().OrderBy(n => n).Select(n => Filter(n, "checkbox")))
                .ToList();
        }

        private Task ParkEvents(HttpContext ctx)
        {
            var name = ctx.Request.Query["name"].ToString();
            if (string.IsNullOrWhiteSpace(name)) return Error(ctx, 400, "parkevents/ needs ?name={parkname}");
            var list = Data.EventsOfPark(name);
            return list == null ? Error(ctx, 404, "no park named " + name) : Json(ctx, 200, EventList(ctx, list));
        }

        /// <summary>events/{page}: an event's web page; events/{page}.ics: its calendar file.</summary>
        private Task EventPage(HttpContext ctx, string page)
        {
            var ics = page.EndsWith(".ics", StringComparison.OrdinalIgnoreCase);
            var (dates, park) = Data.EventPage(ics ? page.Substring(0, page.Length - 4) : page);
            if (dates == null) return Error(ctx, 404, "no event page " + page);
            return ics
                ? Text(ctx, 200, EventPages.Calendar(dates), "text/calendar; charset=utf-8")
                : Text(ctx, 200, EventPages.Html(RequestBase(ctx), dates, park), "text/html; charset=utf-8");
        }

        /// <summary>The ids of the parks or notices (parks/ids/, notices/ids/) and how many there are.</summary>
        private static Task Ids(HttpContext ctx, IEnumerable<string> ids)
        {
            var list = ids.ToList();
            return Json(ctx, 200, new Dictionary<string, object> { ["count"] = list.Count, ["ids"] = list });
        }

        /// <summary>
        /// A download or gallery image as sent: its address is on this server, media/ followed by
        /// the host and path of its address in the data, so the app can fetch the file.
        /// </summary>
        private ParkRecord WithMediaUrls(ParkRecord park)
        {
            foreach (var d in park.Downloads) d.Url = MediaUrl(d.Url);
            foreach (var m in park.Gallery.Images) m.Url = MediaUrl(m.Url);
            return park;
        }

        private string MediaUrl(string url) =>
            Uri.TryCreate(url, UriKind.Absolute, out var u) ? BaseUrl + "media/" + u.Host + Uri.UnescapeDataString(u.AbsolutePath) : url;

        /// <summary>
        /// The file of a download or gallery image (media/{host}/{path}): a line that names it and
        /// its park, standing in for the real file; 404 when nothing in the data has the address.
        /// </summary>
        private Task Media(HttpContext ctx, string path)
        {
            bool Is(string url) => Uri.TryCreate(url, UriKind.Absolute, out var u) && u.Host + Uri.UnescapeDataString(u.AbsolutePath) == path;
            foreach (var p in Data.Parks)
            {
                var d = p.Downloads.FirstOrDefault(x => Is(x.Url));
                if (d != null) return Text(ctx, 200, d.Title + " (" + d.Filename + ", " + d.Type + ") of " + p.Name + "\n");
                var m = p.Gallery.Images.FirstOrDefault(x => Is(x.Url));
                if (m != null) return Text(ctx, 200, m.Title + " (" + m.Description + ") of " + p.Name + "\n");
            }
            return Error(ctx, 404, "no file at " + path);
        }

        /// <summary>This server's base URL as the request reached it, e.g. "http://127.0.0.1:54321/".</summary>
        private static string RequestBase(HttpContext ctx) => ctx.Request.Scheme + "://" + ctx.Request.Host + "/";

        /// <summary>
        /// The app's EventList: _runtime and the events without the server's park key; each url
        /// is the event's page on this server.
        /// </summary>
        private static object EventList(HttpContext ctx, List<EventRecord> list) => new Dictionary<string, object>
        {
            ["_runtime"] = RunTime(),
            ["events"] = list.Select(e => new Dictionary<string, object>
            {
                ["start"] = e.Start,
                ["end"] = e.End,
                ["description"] = e.Description,
                ["title"] = e.Title,
                ["url"] = EventPages.PageUrl(RequestBase(ctx), e),
                ["location"] = e.Location,
            }).ToList(),
        };

        #endregion

        #region User data

        /// <summary>Runs <paramref name="answer"/> for the bearer token's user (TokenUser); 401 without one.</summary>
        private static Task User(HttpContext ctx, string method, Func<string, Task> answer)
        {
            if (!string.Equals(ctx.Request.Method, method, StringComparison.OrdinalIgnoreCase)
                && !(method == "GET" && HttpMethods.IsHead(ctx.Request.Method)))
                return NotAllowed(ctx, method);
            var auth = ctx.Request.Headers["Authorization"].ToString().Trim();
            var token = auth.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase) ? auth.Substring(7).Trim() : "";
            if (token.Length == 0)
            {
                ctx.Response.Headers["WWW-Authenticate"] = "Bearer";
                return Error(ctx, 401, "a bearer token is needed");
            }
            return answer(TokenUser(token));
        }

        /// <summary>
        /// The user a bearer token stands for: the subject ("sub") of an id token (a JWT, signed or
        /// not), so each sign-in of an account finds its rows; any other token is its own user.
        /// </summary>
        private static string TokenUser(string token)
        {
            var parts = token.Split('.');
            if (parts.Length >= 2)
            {
                try
                {
                    var payload = parts[1].Replace('-', '+').Replace('_', '/');
                    payload = payload.PadRight(payload.Length + (4 - payload.Length % 4) % 4, '=');
                    using var claims = JsonDocument.Parse(Convert.FromBase64String(payload));
                    if (claims.RootElement.ValueKind == JsonValueKind.Object
                        && claims.RootElement.TryGetProperty("sub", out var sub) && sub.ValueKind == JsonValueKind.String)
                        return sub.GetString();
                }
                catch (FormatException)
                {
                }
                catch (JsonException)
                {
                }
            }
            return token;
        }

        private Task ListSince(HttpContext ctx, string user, bool passport, string text)
        {
            if (!DateTime.TryParseExact(text, new[] { "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd'T'HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-dd" },
                    CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out var since))
                return Error(ctx, 400, "not a date in the form yyyy-MM-dd HH:mm:ss: " + text);
            return Json(ctx, 200, passport ? (object)Data.Passports(user, since) : Data.Favorites(user, since));
        }

        private static async Task SaveRow<T>(HttpContext ctx, string user, Func<string, T, T> save) where T : UserRow
        {
            T row;
            try
            {
                row = await JsonSerializer.DeserializeAsync<T>(ctx.Request.Body, ParksData.Json);
            }
            catch (JsonException e)
            {
                await Error(ctx, 400, "the body is not a " + typeof(T).Name + ": " + e.Message);
                return;
            }
            if (row == null)
            {
                await Error(ctx, 400, "the body is empty");
                return;
            }
            T saved;
            try
            {
                saved = save(user, row);
            }
            catch (ArgumentException e)
            {
                await Error(ctx, 400, e.Message);
                return;
            }
            await Json(ctx, 200, saved);
        }

        /// <summary>Passport: delete/{Id}/{ParkName}; favorites: delete/{Park}/{Id}.</summary>
        private Task DeleteRow(HttpContext ctx, string user, bool passport, string[] args)
        {
            string idText, parkName;
            if (passport)
            {
                idText = args[0];
                parkName = string.Join("/", args.Skip(1));
            }
            else
            {
                idText = args[^1];
                parkName = string.Join("/", args.Take(args.Length - 1));
            }
            if (!long.TryParse(idText, NumberStyles.Integer, CultureInfo.InvariantCulture, out var id))
                return Error(ctx, 400, "not an id: " + idText);
            UserRow deleted = passport ? Data.DeletePassport(user, id, parkName) : Data.DeleteFavorite(user, parkName, id);
            return deleted == null
                ? Error(ctx, 404, $"no {(passport ? "passport visit" : "saved park")} {id} for park {parkName}")
                : Json(ctx, 200, deleted);
        }

        #endregion

        #region Answers

        private static async Task Json(HttpContext ctx, int status, object value)
        {
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = "application/json; charset=utf-8";
            if (HttpMethods.IsHead(ctx.Request.Method)) return;
            await JsonSerializer.SerializeAsync(ctx.Response.Body, value, value?.GetType() ?? typeof(object), ParksData.Json);
        }

        private static Task Error(HttpContext ctx, int status, string message) =>
            Json(ctx, status, new Dictionary<string, object> { ["error"] = message, ["status"] = status });

        private static async Task Text(HttpContext ctx, int status, string text, string contentType = "text/plain; charset=utf-8")
        {
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = contentType;
            if (HttpMethods.IsHead(ctx.Request.Method)) return;
            await ctx.Response.WriteAsync(text ?? "");
        }

        #endregion

        private sealed class NoLifetime : IHostLifetime
        {
            public Task WaitForStartAsync(CancellationToken cancellationToken) => Task.CompletedTask;
            public Task StopAsync(CancellationToken cancellationToken) => Task.CompletedTask;
        }
    }

    /// <summary>
    /// The program: `dotnet run --project stubs/Server [URL]` (URL default http://127.0.0.1:0, or
    /// $CALSATO_SERVER_URL; `--port N` also works). Prints "Listening on {BaseUrl}" and runs until
    /// Ctrl+C or SIGTERM.
    /// </summary>
    public static class ServerMain
    {
        public static int Main(string[] args)
        {
            var url = Environment.GetEnvironmentVariable("CALSATO_SERVER_URL");
            for (var i = 0; i < args.Length; i++)
            {
                if (args[i] == "--port" && i + 1 < args.Length) url = "http://127.0.0.1:" + args[++i];
                else if (args[i] == "--url" && i + 1 < args.Length) url = args[++i];
                else if (args[i] == "-h" || args[i] == "--help")
                {
                    Console.WriteLine("usage: calsato.Server [URL | --url URL | --port N]   (URL default http://127.0.0.1:0, any free port)");
                    return 0;
                }
                else url = args[i];
            }

            ParksServer server;
            try
            {
                server = ParksServer.Start(string.IsNullOrWhiteSpace(url) ? "http://127.0.0.1:0" : url);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("calsato.Server: " + e.Message);
                return 1;
            }

            using var done = new ManualResetEventSlim();
            void Quit(PosixSignalContext signal) { signal.Cancel = true; done.Set(); }
            using var onInt = PosixSignalRegistration.Create(PosixSignal.SIGINT, Quit);
            using var onTerm = PosixSignalRegistration.Create(PosixSignal.SIGTERM, Quit);
            Console.WriteLine("Listening on " + server.BaseUrl);
            Console.Out.Flush();
            done.Wait();
            server.Stop();
            return 0;
        }
    }
}
