/*
 * Mirrors the passport calls for saved parks: each read, save or delete goes to the local
 * SavedRepo when the context has no id token, and to the favorites endpoints under
 * PassportRS.TestApiEndpoint otherwise. Both paths answer in the same status, body and reason
 * shape. Unlike PassportRS, the get, save and delete calls read userContext.IdToken without a null
 * check, so a null context throws inside the try and comes back as that call's failure value.
 * SyncSavedList ties the pieces together: it uploads the unsynced rows through SaveSavedListAsync,
 * fetches the rows changed since the stored sync date, stores them with SavedRepo.StoreSaved and
 * then moves the sync date on. AddParksByUser uploads the rows of chosen parks one by one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Flurl;
using Flurl.Http;
using Newtonsoft.Json;
using NLog;
using calsato.Data.Models;
using calsato.Data.Models.Generic;
using calsato.Data.Repository;
using calsato.Data.Utility;
using calsato.Data.ViewModel;
using calsato.Globals;
using calsato.Utility;
using SQLite;
using Logger = calsato.Utility.Logger;

namespace calsato.Data.RS
{
    public class SavedRS
    {
        /// <summary>
        /// Relative favorites paths, appended to the base address shared with PassportRS.
        /// </summary>
        public static readonly string UrlSavedList = "api/favorites/list/";
        public static readonly string UrlSavedListAfterDate = "api/favorites/list/date/";
        public static readonly string UrlSavedListAfterDateWClientDate = "api/favorites/list/clientdate/";
        public static readonly string UrlSavedSave = "api/favorites/save/";
        public static readonly string UrlSavedDelete = "api/favorites/delete/";

        private string TAG => GetType().FullName;

        /// <summary>
        /// Used only by SyncSavedList, for the unsynced rows and the stored sync date; the
        /// repository calls use App.Connection.
        /// </summary>
        private readonly SQLiteConnection db;

        public SavedRS(SQLiteConnection connection)
        {
            db = connection;
        }

        public async Task<string> GetSaved(UserContext userContext)
        {
            try
            {
                SavedRepo saved = new SavedRepo();
                // No null check on the context: a null one throws here, and the catch returns an
                // empty string.
                if (userContext.IdToken == null || string.IsNullOrWhiteSpace(userContext.IdToken))
                {
                    return await saved.GetSaved(userContext);
                }
                else
                {
                    var result = await PassportRS.TestApiEndpoint
                        .AppendPathSegment(UrlSavedList)
                        .WithOAuthBearerToken(userContext.IdToken)
                        .WithHeader(GlobalsTx.HttpParkOperatorHeader, GlobalsTx.HttpParkOperatorHeaderValue)
                        .GetStringAsync();
                    return result;
                }
            }
            catch (Exception e)
            {
                string msg = TAG + "::GetSaved(saved)";
                if (Logger.IsShouldLogError(e)) Logger.LogError(msg, e);
                return string.Empty;
            }
        }

        public async Task<ResultValue> GetSaved(DateTime lastSync, UserContext userContext)
        {
            CancellationTokenSource cts = new CancellationTokenSource();

            try
            {
                SavedRepo saved = new SavedRepo();
                if (userContext.IdToken == null || string.IsNullOrWhiteSpace(userContext.IdToken))
                {
                    // Locally, rows whose UpdateDate is null or not before lastSync are returned
                    // as changed, with status "200".
                    return await saved.GetSaved(lastSync, userContext, cts);
                }
                else
                {
                    var response = await PassportRS.TestApiEndpoint
                        .AppendPathSegment(UrlSavedListAfterDateWClientDate)
                        .AppendPathSegment(lastSync.ToString("yyyy-MM-dd HH:mm:ss"))
                        .WithOAuthBearerToken(userContext.IdToken)
                        .WithHeader(GlobalsTx.HttpParkOperatorHeader, GlobalsTx.HttpParkOperatorHeaderValue)
                        .GetAsync(cts.Token);
                    // The body is read whatever the status; the status text, body and reason make
                    // up the result.
                    var result = await response.ResponseMessage.Content.ReadAsStringAsync();
                    return new ResultValue(response.StatusCode.ToString(), result, response.ResponseMessage.ReasonPhrase);
                }
            }
            catch (Exception e)
            {
                string msg = TAG + "::GetSaved(saved)";
                if (Logger.IsShouldLogError(e)) Logger.LogError(msg, e);

                // Three empty parts, without the client-error marker that the save and delete
                // calls use.
                return new ResultValue("", "", "");
            }
            finally
            {
                cts.Dispose();
            }
        }

        public async Task<ResultValue> SaveSavedAsync(Saved saved, UserContext userContext)
        {
            CancellationTokenSource cts = new CancellationTokenSource();
            // Tag for the log and for the error result; it is built before the try so the catch
            // can use it.
            string msg = TAG + "::SaveSaved(datetime, context)";

            try
            {
                SavedRepo savedRepo = new SavedRepo();
                if (userContext.IdToken == null || string.IsNullOrWhiteSpace(userContext.IdToken))
                {
                    // Locally the row is inserted or replaced by its Id and echoed back as JSON
                    // with "200".
                    return await savedRepo.SaveSaved(saved, userContext, cts);
                }
                else
                {
                    var response = await PassportRS.TestApiEndpoint
                        .AppendPathSegment(UrlSavedSave)
                        .WithOAuthBearerToken(userContext.IdToken)
                        .WithHeader(GlobalsTx.HttpParkOperatorHeader, GlobalsTx.HttpParkOperatorHeaderValue)
                        .PostJsonAsync(saved, cts.Token);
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

        /// <summary>
        /// Uploads each row with up to GlobalsTx.MaxAPITasks attempts, and always at least one; if
        /// that limit were 2, a row that fails twice stays unsynced and the next row is tried. An
        /// error notice stops the loop, and the result is true unless an exception escaped.
        /// </summary>
        public async Task<bool> SaveSavedListAsync(List<Saved> saveds, UserContext userContext)
        {
            try
            {
                foreach (var saved in saveds)
                {
                    ResultValue rv = new ResultValue();
                    int tryCount = 0;
                    do
                    {
                        rv = await SaveSavedAsync(saved, userContext);
                        tryCount++;
                    } while (rv.Success == false && tryCount < GlobalsTx.MaxAPITasks);

                    if (rv.isErrorNotice)
                    {
                        break;
                    }
                    else if (rv.Success == false)
                    {
                        continue;
                    }
                    else if (rv.Success)
                    {
                        if (rv.value != null)
                        {
                            saved.SyncStatus = "synced";
                            // Only a success with a value marks the row synced; it is written back
                            // by Id, replacing the local copy.
                            SavedRepo.SaveSaved(saved); 
                        }
                    }
                }
            }
            catch (Exception e)
            {
                string msg = TAG + "::SaveSavedListAsync(strings)";
                if (Logger.IsShouldLogError(e)) Logger.LogError(msg, e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Uploads the saved rows of these parks, one call each; the web API's answer to the last,
        /// or to the first that failed (null for no parks). A row taken is marked synced.
        /// </summary>
        public async Task<ResultValue> AddParksByUser(UserContext userContext, IEnumerable<Parks> parks)
        {
            // Stays null when no parks are given.
            ResultValue rv = null;
            // Select is lazy, so each park's row is looked up just before its upload; GetSavedBy
            // matches on App.UserContext's account, not on the userContext passed in.
            foreach (var saved in parks.Select(p => new SavedRepo().GetSavedBy(p.Name)))
            {
                rv = await SaveSavedAsync(saved, userContext);
                // The first failure stops the loop and is returned; the parks after it are not
                // sent, and its row keeps its status.
                if (!rv.Success) break;
                saved.SyncStatus = "synced";
                SavedRepo.SaveSaved(saved);
            }
            return rv;
        }

        public async Task<ResultValue> DeleteSavedAsync(Saved saved, UserContext userContext)
        {
            CancellationTokenSource cts = new CancellationTokenSource();
            string msg = TAG + "::DeleteSaved(saved)";

            try
            {
                if (userContext.IdToken == null || string.IsNullOrWhiteSpace(userContext.IdToken))
                {
                    // Signed out, nothing is deleted, locally or remotely; the caller gets three
                    // empty parts.
                    return new ResultValue("", "", "");
                }
                else
                {
                    var response = await PassportRS.TestApiEndpoint
                        .AppendPathSegment(UrlSavedDelete + saved.ParkName + "/" + saved.Id)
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

        /// <summary>
        /// Brings the signed-in user's saved parks in line with the web API: the rows not yet
        /// synced are sent, the rows changed since the last sync are stored (deleted ones removed)
        /// and the sync date moves on. Signed out, the local table is the list and nothing is done.
        /// False when the list could not be read.
        /// </summary>
        public async Task<bool> SyncSavedList(UserContext userContext)
        {
            // Signed out, or with no context, there is nothing to sync and the call counts as
            // done.
            if (string.IsNullOrWhiteSpace(userContext?.IdToken)) return true;
            // Taken before the upload and the fetch, so the next fetch starts from before this
            // run's own work, not after it.
            var started = DateTime.UtcNow;
            // The account filter runs in SQL; the status filter runs in memory after ToList, which
            // keeps rows whose SyncStatus is null as unsynced.
            var unsynced = db.Table<Saved>().Where(s => s.UserEmail == userContext.DisplayableId).ToList().Where(s => s.SyncStatus != "synced").ToList();
            // The result is ignored: rows that fail stay unsynced and are tried again on the next
            // sync.
            await SaveSavedListAsync(unsynced, userContext);
            // A table that never synced gives DateTime.MinValue here, so the first sync asks for
            // the whole list.
            var rv = await GetSaved(SyncDateRepo.GetSyncDate(db, DBTable.SAVED), userContext);
            // On a failed fetch nothing is stored and the sync date stays, so the next run asks
            // from the same date.
            if (!rv.Success) return false;
            // The body is a JSON list of rows: deleted ones are removed, and the rest are stored
            // as synced under their server ids.
            SavedRepo.StoreSaved(JsonConvert.DeserializeObject<List<Saved>>(rv.value));
            // The start time becomes the SAVED table's sync date only after the rows are stored.
            DBHelper.UpdateSyncDate(DBTable.SAVED, started);
            return true;
        }
    }
}
