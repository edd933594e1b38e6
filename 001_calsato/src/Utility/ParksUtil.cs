/*
 * Loads, compares and refreshes the park data held in Settings.AllParks and the local database.
 * IsParksSetNeedUpdateAsync checks the server's park count and id list against the stored parks. A
 * changed id set stamps the parks sync date, fetches only the new ids, and then refreshes
 * sub-features, maps and images for stored parks that have them. An unchanged set re-fetches
 * everything and swaps fresh objects into the stored list. RetrieveParksAndUpdateSyncDate does the
 * fetch: it saves each table APIHelper filled, rebuilds Settings.AllParks from the database, and
 * fills every park's sub-features in one transaction. Several helpers are async void, so their
 * work continues after the caller returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using calsato.Data.API;
using calsato.Data.Models;
using calsato.Data.Models.Generic;
using calsato.Data.Repository;
using calsato.Data.Utility;
using calsato.Data.ViewModel;
using Xamarin.Forms;

namespace calsato.Utility
{
    public static class ParksUtil
    {
        public static string TAG = "ParksUtil ";
        public static Dictionary<string, int> ParksIndex = new Dictionary<string, int>();

        /// <summary>
        /// Creates 3000 keys, from "20000000" down to "-9990000" in steps of 10000, each set to 0.
        /// Calling it again resets those keys to 0.
        /// </summary>
        public static void InitParksIndex()
        {
            for (int k=20000000; k > -10000000; k-=10000)
            {
                ParksIndex[k.ToString()] = 0;
            }
        }

        /// <summary>
        /// Only the news and pass dates are read here; the parks date is set by UpdateParkSyncDate.
        /// </summary>
        public static void LoadSyncDates()
        {
            Settings.LastDateSync_News = SyncDateRepo.GetSyncDate(App.Connection, Constants.SERVICE_SYNCDATE_NEWS);
            Settings.LastDateSync_Passes = SyncDateRepo.GetSyncDate(App.Connection, Constants.SERVICE_SYNCDATE_PASS);
        }

        static async void StoreParkInitialAssetsToFileSystem(string parkId)
        {
            if (Constants.DEBUG)
            {
                Logger.Debug(TAG + "StoreInitialAssetsToFileSystem()");
            }
            // Make sure all park images are set in memory. Partial data lists are lost in instatiation
            int i = 10;
            while (i > 0)
            {
                try
                {
                    Settings.AllParks[parkId].Gallery.Images = await DBHelper.GetParkImages(parkId);
                    break;
                }
                catch (Exception)
                {
                    i--;
                }
            }

            // go through images and look for whats already in filesystem and whats not						
            if (Settings.AllParks[parkId].Gallery.Images == null)
            {
                return;  // if image set doesn't exist just return, can't do nothing about it
            }

            foreach (Gallery image in Settings.AllParks[parkId].Gallery.Images)
            {
                // One blob file per gallery image. A result of zero or less is logged as an
                // existing key, and the loop carries on.
                int createMediaBlob = await FileManager.CreateAMediaBlobFile(Settings.AllParks[parkId], image);
                if (0 >= createMediaBlob)
                {
                    if (Constants.DEBUG)
                    {
                        Logger.Debug(TAG + "RetrieveImages():Key exists");
                    }
                }
            }
        }

        // handler gets called when an error happens
        static void HandleDeserializationError(object sender, ErrorEventArgs errorArgs)
        {
            var currentError = errorArgs.ErrorContext.Error.Message;
            Logger.Debug(TAG + "HandleDeserializationError");
            Logger.Error(TAG + currentError);
            errorArgs.ErrorContext.Handled = true;
        }

        /// <summary>
        /// Filters in place, so every holder of this list sees only the active parks.
        /// </summary>
        public static void RemoveInactiveParks(List<Parks> parkList)
        {
            // ToList must run before Clear: Where is lazy, and clearing first would leave it
            // nothing to read.
            var activeParks = parkList.Where(park => !park.Inactive).ToList();
            parkList.Clear();
            parkList.AddRange(activeParks);
        }

        public static void LoadDownloadsIfNotLoaded(Parks park)
        {
            // Throws if Downloads is null; an empty list does nothing.
            foreach (var download in park.Downloads)
            {
                // A null on-device mark is a download whose local state was not loaded yet.
                if (download.IsOnDevice == null)
                {
                    DBHelper.LoadFiltered(download);
                }
            }
        }

        public static void RefreshAllParks()
        {
            if (Settings.AllParks != null)
            {
                // Takes a snapshot of the values, so the loops below do not enumerate the
                // dictionary directly.
                List<Parks> oldParks = Settings.AllParks.Values.ToList();
                // All filtered loads share one transaction; image retrieval starts only after the
                // commit.
                DBHelper.StartTransaction();
                foreach (var park in oldParks)
                {
                    DBHelper.LoadFiltered(park);
                    park.WasFiltered = true;
                }
                DBHelper.CommitTransaction();
                foreach (var park in oldParks)
                {
                    // RetrieveImage is async void, so the image fetches for all parks run
                    // unawaited and overlap.
                    ParksUtil.RetrieveImage(park);
                }
            }
        }

        public static void FillUnitData()
        {
            if (Settings.NamedParks != null)
            {
                // Replaces each named park with the AllParks instance, so both collections refer
                // to the same objects.
                for (int i = 0; i < Settings.NamedParks.Count; i++)
                {
                    // Throws if a named park's Id is missing from AllParks.
                    Settings.NamedParks[i] = Settings.AllParks[Settings.NamedParks[i].Id];
                }
            }
        }
        /// <summary>
        /// Each call handles one park from the shared enumerator, and the caller loops while it
        /// returns true. It returns false when the enumerator is exhausted or a sub-feature fill
        /// fails. A park with an empty Id is skipped but still returns true.
        /// </summary>
        async static Task<bool> DBFillParkDataOneAtATime(IEnumerator<Parks> parkEnumerator)
        {
            if (!parkEnumerator.MoveNext())
            {
                return false;
            }
            Parks park = parkEnumerator.Current;
            if (0 < park.Id.Length)
            {
                DBHelper.LoadFiltered(park);
                park.WasFiltered = true;
                var result = await FillSubFeatures(park, true);
                if (result)
                {
                    parkEnumerator.Dispose();
                }
                else
                {
                    return false;
                }
                return true;
            }
            return true;
        }

        async static Task<bool> DBAssignMaps(Parks park, bool initialize)
        {
            // Parks with no maps are left untouched and report true.
            if (0 < park.Maps.Count)
            {
                // With initialize set, the method gives up before fetching when there is no
                // connection.
                if (initialize)
                {
                    Connectivity connectivity = await RestUtil.GetConnectivityStatus();
                    if (!connectivity.IsConnected)
                    {
                        return false;
                    }
                }

                // Clearing first makes APIHelper.Maps hold only this park's maps after GetMaps.
                APIHelper.ClearMaps();
                await APIHelper.GetMaps(park);

                Connectivity connectivity1 = await RestUtil.GetConnectivityStatus();
                if (!connectivity1.IsConnected)
                {
                    return false;
                }

                if (0 < APIHelper.Maps.Count)
                {
                    // The save count is not checked, so a failed save still replaces park.Maps
                    // below.
                    ResultValue result = new ResultValue { Val = -1, Message = "Maps not in database" };
                    result.Val = DBHelper.Save(APIHelper.Maps);
                    result.Success = false;
                    result.Message = "";
                }

                // park.Maps is replaced even when the fetch came back empty; a blob is made only
                // for the first map.
                park.Maps = APIHelper.Maps;
                if (0 < park.Maps.Count)
                {
                    await FileManager.CreateAMapBlobFile(park.Id, park.Maps.First());
                }
            }
            return true;
        }
        async static void RetrieveImage(Parks park)
        {
            if (0 < park.Gallery.Images.Count)
            {
                // The preference defaults to an empty string, so until the media option is set to
                // the prompt value no images are fetched.
                var action = Xamarin.Essentials.Preferences.Get(Constants.Settings_Media_OPTION, "");

                if (action.Equals(AppResource.Settings_Media_Prompt))
                {
                    Connectivity connectivity = await RestUtil.GetConnectivityStatus();
                    if (!connectivity.IsConnected)
                    {
                        return;
                    }

                    // The image list result decides whether the park's gallery images are written
                    // back with Update.
                    ResultValue status = await APIHelper.GetParkImageList(park);

                    Connectivity connectivity1 = await RestUtil.GetConnectivityStatus();
                    if (!connectivity1.IsConnected)
                    {
                        return;
                    }

                    if (status.Success)
                    {
                        ResultValue result = new ResultValue { Val = -1, Message = Constants.FailedSaveStr };
                        result.Val = DBHelper.Update(park.Gallery.Images);
                        result.Success = false;
                        result.Message = "";

                        foreach (var image in park.Gallery.Images)
                        {
                            // Not awaited: each blob creation starts without waiting for the
                            // previous one.
                            FileManager.CreateAMediaBlobFile(park, image);
                        }
                    }
                }
            }
        }

        public static async Task<bool> IsParksSetNeedUpdateAsync()
        {
            bool resultSize = true;
            ResultValue result = await APIHelper.GetParkCountAndCheckSyncDate();
            // As with notices, a Val of -1 leaves resultSize true, so the id comparison still
            // runs.
            if (result.Val > -1)
            {
                resultSize = result.Success;
            }

            // update park if park size different
            if (resultSize)
            {
                bool resultIds = false;
                AIds newIds = await APIHelper.GetParkIdsAndCheckSyncDate();
                // A null id response makes the whole check return false.
                if (newIds != null)
                {
                    resultIds = true;
                }

                // check if the list of park ids was different
                bool diffParkIds = false;

                if (resultIds)
                {
                    // nPark is newly built data, park is old data which is other akin
                    List<string> nParkIdsSet = newIds.Ids;
                    // if the total id length is different then perform a sync
                    List<Parks> parks = await DBHelper.RetrieveAllParks();

                    // flatten the list of park ids into a hashset for easier access if parks are loaded from DB
                    HashSet<string> parkIds = new HashSet<string>();
                    if (parks != null)
                    {
                        foreach(Parks park in parks)
                        {
                            parkIds.Add(park.Id);
                        }
                    }
                    

                    // A null remote list counts as 0. For example, 120 stored parks and 123 remote
                    // ids marks a difference.
                    if (parkIds.Count != (nParkIdsSet == null ? 0 : nParkIdsSet.Count) )
                    {
                        if (Constants.DEBUG) { Logger.Debug("parkIds.Count():" + parkIds.Count); Logger.Debug("nParkIdsSet.Count():" + (nParkIdsSet == null ? 0 : nParkIdsSet.Count)); }

                        diffParkIds = true;
                    }
                    else
                    {
                        // With equal counts, any remote id missing locally marks a difference.
                        // Since the stored ids form a set, this amounts to comparing the two id
                        // sets.
                        for (int i = 0; i < nParkIdsSet.Count; i++)
                        {
                            Logger.Debug(parkIds.Contains(nParkIdsSet[i]).ToString());
                            if (!parkIds.Contains(nParkIdsSet[i]))
                            {
                                diffParkIds = true;
                                break;
                            }
                        }
                    }

                    // if the total ids different or one of the id's is different then syncAll
                    if (diffParkIds)
                    {
                        // Update the park sync date no matter if the new parks are seen by the user.
                        // This prevents the parks from syncing every time the app loads.
                        await UpdateParkSyncDate();

                        // Return only those park ids that had not previously been retrieved
                        List<string> newParkIds = new List<string>();
                        // Collects only the ids not yet stored, e.g. stored {A, B} and remote {A,
                        // B, C} gives [C]. Stored ids missing from the server are left as they
                        // are.
                        foreach(string nParkId in nParkIdsSet)
                        {
                            if (!parkIds.Contains(nParkId))
                            {
                                newParkIds.Add(nParkId);
                            }
                        }

                        // Sync the new parks only
                        if (await RetrieveParksAndUpdateSyncDate(true, newParkIds))
                        {
                            DBHelper.StartTransaction();
                            // Sub-objects will not load without the parent being loaded first
                            foreach (Parks park in parks)
                            {
                                foreach(var subFeature in Settings.SubFeatures)
                                {
                                    if (park.Id == subFeature.ParkId)
                                    {
                                        DBHelper.LoadFiltered(park);
                                        await FillSubFeatures(park, true);
                                    }
                                }
                            }
                            DBHelper.CommitTransaction();

                            // A failed map fetch returns false even though the new parks were
                            // already saved and the sync date was stamped.
                            ResultValue result2 = await APIHelper.GetMaps(true);
                            if (!result2.Success)
                            {
                                return false;
                            }
                            if (0 < APIHelper.Maps.Count)
                            {
                                result2.Val = DBHelper.Save(APIHelper.Maps);
                                result2.Success = false;
                                result2.Message = "";
                                // A save of zero or less returns false before the map blobs are
                                // deleted.
                                if (result2.Val <= 0)
                                {
                                    return false;
                                }

                                // Deleting every map blob after the save lets DBAssignMaps below
                                // recreate a blob for each park's first map.
                                await FileManager.DeleteAllMapBlobs();
                            }
                            DBHelper.StartTransaction();
                            // Sub-objects will not load without the parent being loaded first
                            foreach (Parks park in parks)
                            {
                                foreach (var map in Settings.Maps)
                                {
                                    if (park.Id == map.Park)
                                    {
                                        DBHelper.LoadFiltered(park);
                                        // initialize is true, so each call checks the connection
                                        // again before fetching that park's maps.
                                        await DBAssignMaps(park, true);
                                    }
                                }
                            }

                            DBHelper.CommitTransaction();

                            foreach (Parks park in parks)
                            {
                                foreach (var map in Settings.Maps)
                                {
                                    if (park.Id == map.Park)
                                    {
                                        // Images are requested for stored parks with at least one
                                        // map, once per matching map entry.
                                        ParksUtil.RetrieveImage(park);
                                    }
                                }
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    // if size is same but property is different then check down deeper property by property 
                    // and update if there's any difference.

                    else
                    {
                        // The deep comparison walks both lists by index, as far as the shorter of
                        // the stored park's and the fresh park's lists reaches.
                        if (parks != null && Settings.AllParks != null && await RetrieveParksAndUpdateSyncDate(false))
                        {
                            int i;
                            int j;
                            int k;
                            int l;
                            int m;
                            int n;
                            int o;
                            for (i = 0; i < parks.Count; i++)
                            {
                                // Each stored park's Id must be a key of AllParks, or the indexer
                                // throws.
                                if (parks[i].Id == Settings.AllParks[parks[i].Id].Id
                                    && (!parks[i].Equals(Settings.AllParks[parks[i].Id])))
                                {
                                    // Where Equals reports a difference, the stored list entry is
                                    // swapped for the AllParks object.
                                    parks[i] = Settings.AllParks[parks[i].Id];
                                }
                                // Child lists are walked by index up to the shorter length.
                                // Entries are swapped for the AllParks ones when they compare
                                // equal; unequal entries are only logged.
                                for (k = 0; k < parks[i].Downloads.Count && k < Settings.AllParks[parks[i].Id].Downloads.Count; k++)
                                {
                                    if (parks[i].Downloads[k].Equals(Settings.AllParks[parks[i].Id].Downloads[k]))
                                    {
                                        parks[i].Downloads[k] = Settings.AllParks[parks[i].Id].Downloads[k];
                                    }
                                    else
                                    {
                                        Logger.Debug(parks[i].Downloads[k].ToString());
                                    }
                                }
                                for (l = 0; l < parks[i].SubFeatures.Count && l < Settings.AllParks[parks[i].Id].SubFeatures.Count; l++)
                                {
                                    if (parks[i].SubFeatures[l].Equals(Settings.AllParks[parks[i].Id].SubFeatures[l]))
                                    {
                                        parks[i].SubFeatures[l] = Settings.AllParks[parks[i].Id].SubFeatures[l];
                                    }
                                    else
                                    {
                                        Logger.Debug(parks[i].SubFeatures[l].ToString());
                                    }
                                }
                                for (m=0; m < parks[i].Amenities.Count && m < Settings.AllParks[parks[i].Id].Amenities.Count; m++)
                                {
                                    if (parks[i].Amenities[m].Equals(Settings.AllParks[parks[i].Id].Amenities[m]))
                                    {
                                        parks[i].Amenities[m] = Settings.AllParks[parks[i].Id].Amenities[m];
                                    }
                                    else
                                    {
                                        Logger.Debug(parks[i].Amenities[m].ToString());
                                    }
                                }
                                for (n = 0; n < parks[i].Events.Count && n < Settings.AllParks[parks[i].Id].Events.Count; n++)
                                {
                                    if (parks[i].Events[n].Equals(Settings.AllParks[parks[i].Id].Events[n]))
                                    {
                                        parks[i].Events[n] = Settings.AllParks[parks[i].Id].Events[n];
                                    }
                                    else
                                    {
                                        Logger.Debug(parks[i].Events[n].ToString());
                                    }
                                }
                                for (o = 0; o < parks[i].Parks_Notices.Count && o < Settings.AllParks[parks[i].Id].Parks_Notices.Count; o++)
                                {
                                    if (parks[i].Parks_Notices[o].Equals(Settings.AllParks[parks[i].Id].Parks_Notices[o]))
                                    {
                                        parks[i].Parks_Notices[o] = Settings.AllParks[parks[i].Id].Parks_Notices[o];
                                    }
                                    else
                                    {
                                        Logger.Debug(parks[i].Parks_Notices[o].ToString());
                                    }
                                }
                                
                                // Gallery images follow the same rule, logging both sides when
                                // they differ.
                                for (j = 0; j < parks[i].Gallery.Images.Count && j < Settings.AllParks[parks[i].Id].Gallery.Images.Count; j++)
                                {
                                    if (parks[i].Gallery.Images[j].Equals(Settings.AllParks[parks[i].Id].Gallery.Images[j]))
                                    {
                                        parks[i].Gallery.Images[j] = Settings.AllParks[parks[i].Id].Gallery.Images[j];
                                    }
                                    else
                                    {
                                        Logger.Debug(parks[i].Gallery.Images[j].ToString());
                                        Logger.Debug(Settings.AllParks[parks[i].Id].Gallery.Images[j].ToString());
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
            return true;
        }


        static async Task<bool> FillSubFeatures(Parks park, bool initialize)
        {
            // With initialize set, the method gives up before fetching when there is no
            // connection.
            if (initialize)
            {
                Connectivity connectivity = await RestUtil.GetConnectivityStatus();
                if (!connectivity.IsConnected)
                {
                    return false;
                }
            }

            ResultValue result2 = await APIHelper.GetSubfeatures(park);
            if (!result2.Success)
            {
                return false;
            }
            // Every fetched sub-feature is saved before matching, whether or not the park already
            // has it.
            if (0 < APIHelper.SubFeatures.Count)
            {
                result2.Val = DBHelper.Save(APIHelper.SubFeatures);
                result2.Success = false;
                result2.Message = "";
            }

            foreach (SubFeature subfeature in APIHelper.SubFeatures)
            {
                bool found = false;
                // Sub-features with an empty description are skipped entirely.
                if (0 >= subfeature.Description.Length)
                {
                    continue;
                }
                foreach (SubFeature thingtodo in park.SubFeatures)
                {
                    // Matches on Description with a culture-sensitive string comparison and copies
                    // the existing entry's Title onto the fetched one.
                    if ((subfeature.Description.CompareTo(thingtodo.Description) == 0))
                    {
                        if (0 >= subfeature.Description.Length)
                        {
                            break;
                        }
                        subfeature.Title = thingtodo.Title;

                        // Image data is fetched only for a positive ActivityId when the media
                        // option equals the prompt value; a blob is written only when the update
                        // touched a row.
                        if (0 < subfeature.ActivityId)
                        {
                            var action = Xamarin.Essentials.Preferences.Get(Constants.Settings_Media_OPTION, "");
                            if (action.Equals(AppResource.Settings_Media_Prompt))
                            {
                                bool status = await APIHelper.GetSubfeatureImageData(subfeature);
                                if (status)
                                {
                                    result2.Val = DBHelper.Update(subfeature);
                                    if (0 < result2.Val)
                                    {
                                        await FileManager.CreateANatureImageBlobFile(subfeature, initialize);
                                    }
                                }
                            }
                        }

                        found = true;
                        break;
                    }
                }
                if (found)
                {
                    continue;
                }
                if (0 >= subfeature.Description.Length)
                {
                    continue;
                }
                // An unmatched sub-feature saves the whole fetched list again, then any nature
                // images sharing its ActivityId, and is appended to the park.
                result2.Val = DBHelper.Save(APIHelper.SubFeatures);
                result2.Success = false;
                result2.Message = "";
                if (0 < result2.Val)
                {
                    foreach (NatureImage natureImage in APIHelper.NatureImages)
                    {
                        if (natureImage.ActivityId.CompareTo(subfeature.ActivityId) == 0)
                        {
                            DBHelper.Save(natureImage);
                        }
                    }
                    park.SubFeatures.Add(subfeature);
                    if (park.ActivitiesList != null)
                    {
                        // Appends with a comma separator, e.g. "Hiking" plus "Fishing" gives
                        // "Hiking, Fishing".
                        park.ActivitiesList += ", " + subfeature.Description;
                    }
                    else
                    {
                        park.ActivitiesList = subfeature.Description;
                    }
                }
            }
            // Returns true once the loop ends, whatever the individual saves returned.
            return true;
        }

        /// <summary>
        /// Saves every fetched table. Only the last save (nature images) gates success: a failed
        /// save returns false; a park without nature images saves none.
        /// </summary>
        public static async Task<bool> RetrieveParksAndUpdateSyncDate(bool isAppRunning, List<string> parkIds=null)
        {
            Connectivity connectivity = await RestUtil.GetConnectivityStatus();
            if (!connectivity.IsConnected)
            {
                Logger.Debug("parks Failed to Sync No Connectivity");
                return false;
            }


            // Get all parks without images 
            await APIHelper.GetParks(isAppRunning, parkIds);
  
            Connectivity connectivity2 = await RestUtil.GetConnectivityStatus();
            if (!connectivity2.IsConnected)
            {
                Logger.Debug($"APIRetrieve in RetrieveParksAndUpdateSyncDate Failed! {Settings.CurrentParkId}");
                return false;
            }


            // Seasons are adopted before any save, so they change even if the sync later returns
            // false.
            Settings.Seasons = APIHelper.Seasons;

            ResultValue result = new ResultValue { Val = -1, Message = "Parks not in database"};
            result.Val = DBHelper.Save(APIHelper.ParksById);


            result.Val = DBHelper.Save(APIHelper.Parks);
            result.Success = false;
            result.Message = "";

            result = new ResultValue { Val = -1, Message = "Subfeatures not in database" };
            result.Val = DBHelper.Save(APIHelper.SubFeatures);
            result.Success = false;
            result.Message = "";

            result = new ResultValue { Val = -1, Message = "names not in database" };
            result.Val = DBHelper.Save(APIHelper.Parks);
            result.Success = false;
            result.Message = "";

            result = new ResultValue { Val = -1, Message = "maps not in database" };
            result.Val = DBHelper.Save(APIHelper.Maps);
            result.Success = false;
            result.Message = "";

            result = new ResultValue { Val = -1, Message = "locations not in database" };
            result.Val = DBHelper.Save(APIHelper.ParksUnits);
            result.Success = false;
            result.Message = "";

            result = new ResultValue { Val = -1, Message = "contacts not in database" };
            result.Val = DBHelper.Save(APIHelper.ParksUnits);
            result.Success = false;
            result.Message = "";

            result = new ResultValue { Val = -1, Message = "gallery not in database" };
            result.Val = DBHelper.Save(APIHelper.Gallery);
            result.Success = false;
            result.Message = "";

            result = new ResultValue { Val = -1, Message = "ParksUnits not in database" };
            result.Val = DBHelper.Save(APIHelper.ParksUnits);
            result.Success = false;
            result.Message = "";

            result = new ResultValue { Val = -1, Message = "things "};
            result.Val = DBHelper.Save(APIHelper.ThingsToDos);
            result.Success = false;
            result.Message = "";

            result = new ResultValue { Val = -1, Message = "notices"};
            result.Val = DBHelper.Save(APIHelper.Parks_Notices);
            result.Success = false;
            result.Message = "";

            result = new ResultValue { Val = -1, Message = "events"};
            result.Val = DBHelper.Save(APIHelper.Events);
            result.Success = false;
            result.Message = "";

            result = new ResultValue { Val = -1, Message = "DownLaods" };
            result.Val = DBHelper.Save(APIHelper.Downloads);
            result.Success = false;
            result.Message = "";

            result = new ResultValue { Val = -1, Message = "nature stuff"};
            result.Val = DBHelper.Save(APIHelper.NatureImages);
            result.Success = false;
            result.Message = "";
            if (result.Val < 0)
            {
                return false;
            }

            // AllParks is rebuilt from the database only when it returns parks; otherwise the
            // previous dictionary stays. ToDictionary throws on duplicate Ids.
            List<Parks> parks = await DBHelper.RetrieveAllParks();
            if (parks != null && parks.Count > 0)
            {
                Settings.AllParks = parks.ToDictionary(x => x.Id, x => x);
            }


            // One transaction covers the per-park fills. The empty-bodied loop keeps calling until
            // DBFillParkDataOneAtATime returns false.
            DBHelper.StartTransaction();
            IEnumerator<Parks> parkEnumerator = Settings.AllParks.Values.GetEnumerator();
            while (await DBFillParkDataOneAtATime(parkEnumerator)) ;

            DBHelper.CommitTransaction();

            Settings.State = new State();
            Settings.State.Name = "Texas";
            // The parks were retrieved, so a notices update checks them from now on.
            Settings.UseParkSyncData = true;
            Settings.ParksErrorText = "";
            return true;
        }

        public static async Task<bool> RetrieveParkImages(string parkId, bool initialize)
        {
            if (Constants.DEBUG)
            {
                Logger.Debug(TAG + "RetrieveImages()");
            }
            var action = Xamarin.Essentials.Preferences.Get(Constants.Settings_Media_OPTION, "");

            // Without the media prompt setting the method does nothing and still returns true;
            // only a missing connection returns false.
            if (action.Equals(AppResource.Settings_Media_Prompt))
            {
                Connectivity connectivity = await RestUtil.GetConnectivityStatus();
                if (!connectivity.IsConnected)
                {
                    return false;
                }

                ResultValue result = new ResultValue { Val = -1, Message = Constants.FailedSaveStr };

                // parkId must be a key of AllParks, or the indexer throws.
                result = await APIHelper.GetParkImageList(Settings.AllParks[parkId]);
                if (result.Success)
                {
                    // The gallery table is saved only when the image list request succeeded; the
                    // save count is not checked.
                    result.Val = DBHelper.Save(APIHelper.Gallery);
                }
            }
            return true;
        }

        public static async Task<bool> UpdateParkSyncDate()
        {
            DateTime dateTime = DateTime.Now;
            DBHelper.StartTransaction();
            // Stores local time in the database and in LastDateSync_Parks inside one transaction.
            DBHelper.UpdateSyncDate(Constants.SERVICE_SYNCDATE_PARKS, dateTime);
            Settings.LastDateSync_Parks = dateTime;
            DBHelper.CommitTransaction();
            return true;
        }
    }
}
