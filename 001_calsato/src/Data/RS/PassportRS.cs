/*
 * Reads, saves and deletes passport visits either in the local PassportRepo or through the web
 * API, choosing on each call by the user context's id token. A null context or a blank token stays
 * local; any other token goes to TestApiEndpoint with a bearer header and the park-operator
 * header. Both paths answer in the same ResultValue shape of status, body and reason, so callers
 * need not know which one ran. Exceptions in the passport calls are caught, logged when the Logger
 * allows it, and turned into an empty string, an empty result or a client-error result.
 * SavePassportListAsync drives SavePassportAsync with retries and marks each accepted visit as
 * synced in the local table.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Flurl;
using Flurl.Http;
using NLog;
using calsato.Data.Models;
using calsato.Data.Models.Generic;
using calsato.Data.Repository;
using calsato.Data.ViewModel;
using calsato.Globals;
using calsato.Utility;
using SQLite;
using Logger = calsato.Utility.Logger;

namespace calsato.Data.RS
{
    public class PassportRS
    {
        /// <summary>
        /// Base addresses from Clients; of the three, only the secure one is used here, as the
        /// starting value of TestApiEndpoint.
        /// </summary>
        public static readonly string UrlB2CPublicTestApi = Clients.calsatoB2CPublicTestApiUrl;
        public static readonly string UrlB2CSecureTestApi = Clients.calsatoB2CSecureTestApiUrl;
        public static readonly string UrlB2CDotnetTestApi = Clients.calsatoB2CDotnetTestApiUrl;
        /// <summary>
        /// Relative paths appended to TestApiEndpoint; the delete path's trailing slash lets the id
        /// follow it directly.
        /// </summary>
        public static readonly string UrlPassportList = "api/passport/list/";
        public static readonly string UrlPassportListAfterDate = "api/passport/list/date/";
        public static readonly string UrlPassportListAfterDateWClientDate = "api/passport/list/clientdate/";
        public static readonly string UrlPassportSave = "api/passport/save/";
        public static readonly string UrlPassportDelete = "api/passport/delete/";

        /// <summary>
        /// Prefix of the log messages: the runtime type's full name, so a subclass logs under its
        /// own name.
        /// </summary>
        private string TAG => GetType().FullName;

        /// <summary>
        /// Used only by GetSettings; the passport calls reach the database through PassportRepo,
        /// which works on App.Connection instead.
        /// </summary>
        private readonly SQLiteConnection db;

        public PassportRS(SQLiteConnection connection)
        {
            db = connection;
        }

        /// <summary>
        /// A setting of the app's calsato key/value table, e.g. HTTP_TIMEOUT.
        /// </summary>
        public Calsato GetSettings(string key)
        {
            return CalsatoRepo.GetSetting(db, key);
        }

        /// <summary>
        /// Public and mutable: every web call here and in SavedRS builds on it, so changing it
        /// moves both classes to another base address.
        /// </summary>
        public static string TestApiEndpoint = UrlB2CSecureTestApi;

        public async Task<string> GetPassport(UserContext userContext)
        {
            try
            {
                PassportRepo passport = new PassportRepo();
                // A null context or a blank token selects the local path; the repository then
                // serialises the whole passport table and ignores the context.
                if (userContext?.IdToken == null || string.IsNullOrWhiteSpace(userContext.IdToken))
                {
                    return await passport.GetPassport(userContext);
                }
                else
                {
                    var result = await TestApiEndpoint
                        .AppendPathSegment(UrlPassportList)
                        .WithOAuthBearerToken(userContext.IdToken)
                        .WithHeader(GlobalsTx.HttpParkOperatorHeader, GlobalsTx.HttpParkOperatorHeaderValue)
                        .GetStringAsync();
                    return result;
                }
            }
            catch (Exception e)
            {
                string msg = TAG + "::GetPassport(passport)";
                if (Logger.IsShouldLogError(e)) Logger.LogError(msg, e);
                // An empty string stands for every failure, whether it came from the web call or
                // the local read.
                return string.Empty;
            }
        }

        public async Task<ResultValue> GetPassport(DateTime lastSync, UserContext userContext)
        {
            // A fresh source on each call; nothing here cancels it, it only supplies a token, and
            // the finally disposes it after the awaited call has finished.
            CancellationTokenSource cts = new CancellationTokenSource();

            try
            {
                PassportRepo passport = new PassportRepo();
                if (userContext?.IdToken == null || string.IsNullOrWhiteSpace(userContext.IdToken))
                {
                    return await passport.GetPassport(lastSync, userContext, cts);
                }
                else
                {
                    // The last sync time, formatted as date and time joined by a space, is
                    // appended as its own segment after the clientdate list path.
                    var response = await TestApiEndpoint
                        .AppendPathSegment(UrlPassportListAfterDateWClientDate)
                        .AppendPathSegment(lastSync.ToString("yyyy-MM-dd HH:mm:ss"))
                        .WithOAuthBearerToken(userContext.IdToken)
                        .WithHeader(GlobalsTx.HttpParkOperatorHeader, GlobalsTx.HttpParkOperatorHeaderValue)
                        .GetAsync(cts.Token);
                    // The body is read whatever the status, so the caller gets the server's error
                    // text as well as its data.
                    var result = await response.ResponseMessage.Content.ReadAsStringAsync();
                    // Status code as text, body and reason phrase: the shape the local repository
                    // imitates with "200" and "OK".
                    return new ResultValue(response.StatusCode.ToString(), result, response.ResponseMessage.ReasonPhrase);
                }
            }
            catch (Exception e)
            {
                string msg = TAG + "::GetPassport(passport)";
                if (Logger.IsShouldLogError(e)) Logger.LogError(msg, e);

                // Three empty parts mark a failed fetch; unlike the save and delete calls, no
                // client-error marker is set.
                return new ResultValue("", "", "");
            }
            finally
            {
                cts.Dispose();
            }
        }

        public async Task<ResultValue> SavePassportAsync(Passport passport, UserContext userContext)
        {
            CancellationTokenSource cts = new CancellationTokenSource();
            // Built before the try so the catch can return it in the error result.
            string msg = TAG + "::SavePassport(passport)";

            try
            {
                PassportRepo passportRepo = new PassportRepo();
                if (userContext?.IdToken == null || string.IsNullOrWhiteSpace(userContext.IdToken))
                {
                    return await passportRepo.SavePassport(passport, userContext, cts);
                }
                else
                {
                    var response = await TestApiEndpoint
                        .AppendPathSegment(UrlPassportSave)
                        .WithOAuthBearerToken(userContext.IdToken)
                        .WithHeader(GlobalsTx.HttpParkOperatorHeader, GlobalsTx.HttpParkOperatorHeaderValue)
                        .PostJsonAsync(passport, cts.Token);
                    var result = await response.ResponseMessage.Content.ReadAsStringAsync();
                    return new ResultValue(response.StatusCode.ToString(), result, response.ResponseMessage.ReasonPhrase);
                }
            }
            catch (Exception e)
            {
                if (Logger.IsShouldLogError(e)) Logger.LogError(msg, e);
                // Client-error marker, method tag and exception text; the first part marks the
                // failure as the client's own, not a server answer.
                return new ResultValue(GlobalsTx.ToastMessageErrorClient, msg, e.Message);
            }
            finally
            {
                cts.Dispose();
            }
        }

        /// <summary>
        /// Uploads each visit in turn, retrying it while its result is not Success, up to
        /// GlobalsTx.MaxAPITasks attempts; the do-while always makes at least one attempt, even
        /// when that limit is zero or less. If MaxAPITasks were 3, a visit that fails three times
        /// is left unsynced and the loop moves on to the next one.
        /// </summary>
        public async Task<bool> SavePassportListAsync(List<Passport> passports, UserContext userContext)
        {
            try
            {
                foreach (var passport in passports)
                {
                    ResultValue rv = new ResultValue();
                    int tryCount = 0;
                    do
                    {
                        rv = await SavePassportAsync(passport, userContext);
                        tryCount++;
                    } while (rv.Success == false && tryCount < GlobalsTx.MaxAPITasks);

                    // An error notice ends the whole upload; the later visits stay unsynced until
                    // the next call.
                    if (rv.isErrorNotice)
                    {
                        break;
                    }
                    else if (rv.Success == false)
                    {
                        // Still failing after the retries: the visit keeps its old sync status and
                        // the next one is tried.
                        continue;
                    }
                    else if (rv.Success)
                    {
                        // A success with a null value leaves the visit unmarked. Otherwise it is
                        // marked synced and written back through PassportRepo.SavePassport, which
                        // inserts it when its Id is 0, otherwise replaces it, and rewrites the
                        // park's visit file.
                        if (rv.value != null)
                        {
                            passport.SyncStatus = "synced";
                            PassportRepo.SavePassport(passport);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                string msg = TAG + "::SavePassportListAsync(strings)";
                if (Logger.IsShouldLogError(e)) Logger.LogError(msg, e);
                return false;
            }
            // True unless an exception escaped; visits that were skipped or stopped by an error
            // notice do not change it.
            return true;
        }

        /// <summary>
        /// Without a token the local repository deletes it, as the other calls do without one.
        /// </summary>
        public async Task<ResultValue> DeletePassportAsync(Passport passport, UserContext userContext)
        {
            CancellationTokenSource cts = new CancellationTokenSource();
            string msg = TAG + "::DeletePassport(Passport)";

            try
            {
                if (userContext?.IdToken == null || string.IsNullOrWhiteSpace(userContext.IdToken))
                {
                    // Locally only the row goes; the park's visit file is not rewritten here.
                    return await new PassportRepo().DeletePassport(passport, userContext, cts);
                }
                else
                {
                    // Id and park name form one path, e.g. Id 7 in park Oak gives
                    // api/passport/delete/7/Oak.
                    var response = await TestApiEndpoint
                        .AppendPathSegment(UrlPassportDelete + passport.Id + "/" + passport.ParkName)
                        .WithOAuthBearerToken(userContext.IdToken)
                        .WithHeader(GlobalsTx.HttpParkOperatorHeader, GlobalsTx.HttpParkOperatorHeaderValue)
                        .DeleteAsync(cts.Token);
                    var result = await response.ResponseMessage.Content.ReadAsStringAsync();
                    return new ResultValue(response.StatusCode.ToString(), result, response.ResponseMessage.ReasonPhrase);
                }
            }
            catch (Exception e)
            {
                if (Logger.IsShouldLogError(e)) Logger.LogError(msg, e);
                return new ResultValue(GlobalsTx.ToastMessageErrorClient, msg, e.Message);
            }
            finally
            {
                cts.Dispose();
            }
        }
    }
}
