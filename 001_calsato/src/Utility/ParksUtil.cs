using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using calsato.Data.API;
using calsato.Data.Models;
using calsato.Data.ViewModel;
using Xamarin.Forms;

namespace calsato.Utility
{
    public static class ParksUtil
    {
        public static string TAG = "ParksUtil ";
        public static Dictionary<string, int> ParksIndex = new Dictionary<string, int>();

        /// <summary>
        /// Fills 3000 keys from "20000000" down to "-9990000" in steps of 10000, each set to 0.
        /// </summary>
        public static void InitParksIndex()
        {
            for (int k=20000000; k > -10000000; k-=10000)
            {
                ParksIndex[k.ToString()] = 0;
            }
        }

        public static void LoadSyncDates()
        {
            Settings.LastDateSync_News = Settings.GetDateTimeValue(Constants.SERVICE_SYNCDATE_NEWS);
            Settings.LastDateSync_Passes = Settings.GetDateTimeValue(Constants.SERVICE_SYNCDATE_PASS);
        }

        /// <summary>
        /// Loading the park's images is retried up to 10 times, and exceptions are swallowed. If
        /// every attempt fails, Images keeps its previous value.
        /// </summary>
        static async void StoreParkInitialAssetsToFileSystem(string parkId)
        {
            if (Constants.DEBUG)
            {
                Logr.D(TAG + "StoreInitialAssetsToFileSystem()");
            }
            // Make sure all park images are set in memory. Partial data lists are lost in instatiation
            int i = 10;
            while (i > 0)
            {
                try
                {
                    Settings.AllParks[parkId].Images = await DBHelper.GetParkImages(parkId);
                    break;
                }
                catch (Exception)
                {
                    i--;
                }
            }

            // go through images and look for whats already in filesystem and whats not						
            if (Settings.AllParks[parkId].Images == null)
            {
                return;  // if image set doesn't exist just return, can't do nothing about it
            }

            foreach (Gallery image in Settings.AllParks[parkId].Images)
            {
                int createMediaBlob = await FileManager.CreateAMediaBlobFile(Settings.AllParks[parkId], image);
                if (0 >= createMediaBlob)
                {
                    if (Constants.DEBUG)
                    {
                        Logr.D(TAG + "RetrieveImages():Key exists");
                    }
                }
            }
        }

        // handler gets called when an error happens
        static void HandleDeserializationError(object sender, ErrorEventArgs errorArgs)
        {
            var currentError = errorArgs.ErrorContext.Error.Message;
            Logr.D(TAG + "HandleDeserializationError");
            Logr.E(TAG + currentError);
            errorArgs.ErrorContext.Handled = true;
        }

        /// <summary>
        /// Filters in place, so every holder of this list sees only "CommitteeApproved" parks.
        /// </summary>
        public static void RemoveInactiveParks(List<Parks> parkList)
        {
            var activeParks = parkList.Where(park => park.CalsaToAppStates == "CommitteeApproved").ToList();
            parkList.Clear();
            parkList.AddRange(activeParks);
        }

        public static void LoadDownloadsIfNotLoaded(Parks park)
        {
            foreach (var download in park.Downloads)
            {
                // A null BlobId marks a download that has not yet been loaded from the database.
                if (download.BlobId == null)
                {
                    DBHelper.LoadFiltered(download);
                }
            }
        }

        /// <summary>
        /// All parks load inside one transaction; images are requested only after the commit.
        /// </summary>
        public static void RefreshAllParks()
        {
            if (Settings.AllParks != null)
            {
                List<Parks> oldParks = Settings.AllParks.Values.ToList();
                DBHelper.StartTransaction();
                foreach (var park in oldParks)
                {
                    DBHelper.LoadFiltered(park);
                    park.WasFiltered = true;
                }
                DBHelper.CommitTransaction();
                foreach (var park in oldParks)
                {
                    ParksUtil.RetrieveImage(park);
                }
            }
        }

        public static void FillUnitData()
        {
            if (Settings.NamedParks != null)
            {
                for (int i = 0; i < Settings.NamedParks.Count; i++)
                {
                    // Throws if a named park's Id is missing from AllParkUnits.
                    Settings.NamedParks[i] = Settings.AllParkUnits[Settings.NamedParks[i].Id];
                }
            }
        }
        /// <summary>
        /// Returning false ends the caller's loop, either because the enumerator is exhausted or
        /// because filling subfeatures failed. A park with an empty Id is skipped but keeps the
        /// loop going.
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

        /// <summary>
        /// Only parks that already hold maps are refreshed. With initialize set, the connection is
        /// checked before the request, and only the first map is written to a blob file.
        /// </summary>
        async static Task<bool> DBAssignMaps(Parks park, bool initialize)
        {
            if (0 < park.Maps.Count)
            {
                if (initialize)
                {
                    Connectivity connectivity = await App.CheckConnectivity();
                    if (!connectivity.Connected)
                    {
                        return false;
                    }
                }

                APIHelper.ClearMaps();
                await APIHelper.GetMaps(park);

                Connectivity connectivity1 = await App.CheckConnectivity(false);
                if (!connectivity1.Connected)
                {
                    return false;
                }

                if (0 < APIHelper.Maps.Count)
                {
                    ResultValue result = new ResultValue { Result = -1, ErrorMessage = "Maps not in database" };
                    result.Result = DBHelper.Save(APIHelper.Maps);
                    result.Success = false;
                    result.ErrorMessage = "";
                }

                // The park takes the fetched list even when it is empty.
                park.Maps = APIHelper.Maps;
                if (0 < park.Maps.Count)
                {
                    await FileManager.CreateAMapBlobFile(park.Id, park.Maps.First());
                }
            }
            return true;
        }
        /// <summary>
        /// Downloads only when the media option equals the prompt setting. The blob writes below
        /// are started without being awaited.
        /// </summary>
        async static void RetrieveImage(Parks park)
        {
            if (0 < park.Images.Count)
            {
                var action = Settings.GetStringValue(Constants.Settings_Media_OPTION);

                if (action.Equals(AppResources.Settings_Media_Prompt))
                {
                    Connectivity connectivity = await App.CheckConnectivity();
                    if (!connectivity.Connected)
                    {
                        return;
                    }

                    ResultValue status = await APIHelper.GetParkImageList(park);

                    Connectivity connectivity1 = await App.CheckConnectivity(false);
                    if (!connectivity1.Connected)
                    {
                        return;
                    }

                    if (status.Success)
                    {
                        ResultValue result = new ResultValue { Result = -1, ErrorMessage = Constants.FailedSaveStr };
                        result.Result = DBHelper.Update(park.Images);
                        result.Success = false;
                        result.ErrorMessage = "";

                        foreach (var image in park.Images)
                        {
                            FileManager.CreateAMediaBlobFile(park, image);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Compares the server park ids with the stored ones. A count or id mismatch syncs only the
        /// new ids, then reloads subfeatures, maps and images; otherwise each park is compared
        /// field by field. Returns false when the count or id request fails.
        /// </summary>
        public static async Task<bool> IsParksSetNeedUpdateAsync()
        {
            bool resultSize = true;
            ResultValue result = await APIHelper.GetParkCountAndCheckSyncDate();
            if (result.Result > -1)
            {
                resultSize = result.Success;
            }

            // update park if park size different
            if (resultSize)
            {
                bool resultIds = false;
                AIds nparkIdsSet = await APIHelper.GetParkIdsAndCheckSyncDate();
                if (nparkIdsSet != null)
                {
                    resultIds = true;
                }

                // check if the list of park ids was different
                bool diffParkIds = false;

                if (resultIds)
                {
                    // nPark is newly built data, park is old data which is other akin
                    List<string> nParkIdsSet = nparkIdsSet.Ids;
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
                    

                    // A null server list counts as 0 ids.
                    if (parkIds.Count != (nParkIdsSet == null ? 0 : nParkIdsSet.Count) )
                    {
                        if (Constants.DEBUG) { Logr.D("parkIds.Count():" + parkIds.Count); Logr.D("nParkIdsSet.Count():" + (nParkIdsSet == null ? 0 : nParkIdsSet.Count)); }

                        diffParkIds = true;
                    }
                    else
                    {
                        // Counts match here, so one missing id is enough to show the sets differ.
                        for (int i = 0; i < nParkIdsSet.Count; i++)
                        {
                            Logr.D(parkIds.Contains(nParkIdsSet[i]).ToString());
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

                            // Maps are fetched again for all parks; the old map blobs are deleted
                            // only after the new rows are saved.
                            ResultValue result2 = await APIHelper.GetMaps(true);
                            if (!result2.Success)
                            {
                                return false;
                            }
                            if (0 < APIHelper.Maps.Count)
                            {
                                result2.Result = DBHelper.Save(APIHelper.Maps);
                                result2.Success = false;
                                result2.ErrorMessage = "";
                                if (result2.Result <= 0)
                                {
                                    return false;
                                }

                                await FileManager.DeleteAllMapbBlobs();
                            }
                            DBHelper.StartTransaction();
                            // Sub-objects will not load without the parent being loaded first
                            foreach (Parks park in parks)
                            {
                                foreach (var map in Settings.Maps)
                                {
                                    if (park.Id == map.ParkId)
                                    {
                                        DBHelper.LoadFiltered(park);
                                        await DBAssignMaps(park, true);
                                    }
                                }
                            }

                            DBHelper.CommitTransaction();

                            foreach (Parks park in parks)
                            {
                                foreach (var map in Settings.Maps)
                                {
                                    if (park.Id == map.ParkId)
                                    {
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
                        // The deep comparison walks both lists by index, so it assumes the stored
                        // park and the fresh park hold lists of equal length.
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
                                if (parks[i].Id == Settings.AllParks[parks[i].Id].Id
                                    && (!parks[i].equals(Settings.AllParks[parks[i].Id])))
                                {
                                    parks[i] = Settings.AllParks[parks[i].Id];
                                }
                                for (k = 0; k < parks[i].Downloads.Count; k++)
                                {
                                    // An item is copied over only when Equals reports a match;
                                    // mismatches are just logged.
                                    if (parks[i].Downloads[k].Equals(Settings.AllParks[parks[i].Id].Downloads[k]))
                                    {
                                        parks[i].Downloads[k] = Settings.AllParks[parks[i].Id].Downloads[k];
                                    }
                                    else
                                    {
                                        Logr.D(parks[i].Downloads[k].ToString());
                                    }
                                }
                                for (l = 0; l < parks[i].SubFeatures.Count; l++)
                                {
                                    if (parks[i].SubFeatures[l].Equals(Settings.AllParks[parks[i].Id].SubFeatures[l]))
                                    {
                                        parks[i].SubFeatures[l] = Settings.AllParks[parks[i].Id].SubFeatures[l];
                                    }
                                    else
                                    {
                                        Logr.D(parks[i].SubFeatures[l].ToString());
                                    }
                                }
                                for (m=0; m < parks[i].ThingsToDos.Count; m++)
                                {
                                    if (parks[i].ThingsToDos[m].Equals(Settings.AllParks[parks[i].Id].ThingsToDos[m]))
                                    {
                                        parks[i].ThingsToDos[m] = Settings.AllParks[parks[i].Id].ThingsToDos[m];
                                    }
                                    else
                                    {
                                        Logr.D(parks[i].ThingsToDos[m].ToString());
                                    }
                                }
                                for (n = 0; n < parks[i].Events.Count; n++)
                                {
                                    if (parks[i].Events[n].Equals(Settings.AllParks[parks[i].Id].Events[n]))
                                    {
                                        parks[i].Events[n] = Settings.AllParks[parks[i].Id].Events[n];
                                    }
                                    else
                                    {
                                        Logr.D(parks[i].Events[n].ToString());
                                    }
                                }
                                for (o = 0; o < parks[i].Parks_Notices.Count; o++)
                                {
                                    if (parks[i].Parks_Notices[o].Equals(Settings.AllParks[parks[i].Id].Parks_Notices[o]))
                                    {
                                        parks[i].Parks_Notices[o] = Settings.AllParks[parks[i].Id].Parks_Notices[o];
                                    }
                                    else
                                    {
                                        Logr.D(parks[i].Parks_Notices[o].ToString());
                                    }
                                }
                                
                                for (j = 0; j < parks[i].Images.Count; j++)
                                {
                                    if (parks[i].Images[j].Equals(Settings.AllParks[parks[i].Id].Images[j]))
                                    {
                                        parks[i].Images[j] = Settings.AllParks[parks[i].Id].Images[j];
                                    }
                                    else
                                    {
                                        Logr.D(parks[i].Images[j].ToString());
                                        Logr.D(Settings.AllParks[parks[i].Id].Images[j].ToString());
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


        /// <summary>
        /// With initialize set, the connection is checked first. Subfeatures with an empty
        /// Description are skipped. Matches go by Description; a match takes the existing Title,
        /// and unmatched ones are appended, e.g. ActivitiesList "Hiking" becomes "Hiking, Fishing".
        /// </summary>
        static async Task<bool> FillSubFeatures(Parks park, bool initialize)
        {
            if (initialize)
            {
                Connectivity connectivity = await App.CheckConnectivity();
                if (!connectivity.Connected)
                {
                    return false;
                }
            }

            ResultValue result2 = await APIHelper.GetSubfeatures(park);
            if (!result2.Success)
            {
                return false;
            }
            if (0 < APIHelper.SubFeatures.Count)
            {
                result2.Result = DBHelper.Save(APIHelper.SubFeatures);
                result2.Success = false;
                result2.ErrorMessage = "";
            }

            foreach (SubFeature subfeature in APIHelper.SubFeatures)
            {
                bool found = false;
                if (0 >= subfeature.Description.Length)
                {
                    continue;
                }
                foreach (SubFeature thingtodo in park.SubFeatures)
                {
                    if ((subfeature.Description.CompareTo(thingtodo.Description) == 0))
                    {
                        if (0 >= subfeature.Description.Length)
                        {
                            break;
                        }
                        subfeature.Title = thingtodo.Title;

                        if (0 < subfeature.ActivityId)
                        {
                            var action = Settings.GetStringValue(Constants.Settings_Media_OPTION);
                            if (action.Equals(AppResources.Settings_Media_Prompt))
                            {
                                bool status = await APIHelper.GetSubfeatureImageData(subfeature);
                                if (status)
                                {
                                    result2.Result = DBHelper.Update(subfeature);
                                    if (0 < result2.Result)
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
                // The whole fetched subfeature list is saved again for each unmatched entry.
                result2.Result = DBHelper.Save(APIHelper.SubFeatures);
                result2.Success = false;
                result2.ErrorMessage = "";
                if (0 < result2.Result)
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
                        park.ActivitiesList += ", " + subfeature.Description;
                    }
                    else
                    {
                        park.ActivitiesList = subfeature.Description;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Saves every fetched table. Only the last save (nature images) gates success: a count of
        /// 0 or less returns false.
        /// </summary>
        public static async Task<bool> RetrieveParksAndUpdateSyncDate(bool isAppRunning, List<string> parkIds=null)
        {
            Connectivity connectivity = await App.CheckConnectivity();
            if (!connectivity.Connected)
            {
                Logr.D("parks Failed to Sync No Connectivity");
                return false;
            }


            // Get all parks without images 
            await APIHelper.GetParks(isAppRunning, parkIds);
  
            Connectivity connectivity2 = await App.CheckConnectivity();
            if (!connectivity2.Connected)
            {
                Logr.D($"APIRetrieve in RetrieveParksAndUpdateSyncDate Failed! {Settings.CurrentParkId}");
                return false;
            }


            // Seasons are taken before any save, so they update even when a save fails later.
            Settings.Seasons = RestAPI.ParkSeasonDTO;

            ResultValue result = new ResultValue { Result = -1, ErrorMessage = "Parks not in database"};
            result.Result = DBHelper.Save(APIHelper.ParkIds);


            result.Result = DBHelper.Save(APIHelper.Parks);
            result.Success = false;
            result.ErrorMessage = "";

            result = new ResultValue { Result = -1, ErrorMessage = "Subfeatures not in database" };
            result.Result = DBHelper.Save(APIHelper.SubFeatures);
            result.Success = false;
            result.ErrorMessage = "";

            result = new ResultValue { Result = -1, ErrorMessage = "names not in database" };
            result.Result = DBHelper.Save(APIHelper.Parks_Names);
            result.Success = false;
            result.ErrorMessage = "";

            result = new ResultValue { Result = -1, ErrorMessage = "maps not in database" };
            result.Result = DBHelper.Save(APIHelper.Parks_Maps);
            result.Success = false;
            result.ErrorMessage = "";

            result = new ResultValue { Result = -1, ErrorMessage = "locations not in database" };
            result.Result = DBHelper.Save(APIHelper.Locations);
            result.Success = false;
            result.ErrorMessage = "";

            result = new ResultValue { Result = -1, ErrorMessage = "contacts not in database" };
            result.Result = DBHelper.Save(APIHelper.Parks_Contacts);
            result.Success = false;
            result.ErrorMessage = "";

            result = new ResultValue { Result = -1, ErrorMessage = "gallery not in database" };
            result.Result = DBHelper.Save(APIHelper.Gallery);
            result.Success = false;
            result.ErrorMessage = "";

            result = new ResultValue { Result = -1, ErrorMessage = "ParksUnits not in database" };
            result.Result = DBHelper.Save(APIHelper.ParksUnits);
            result.Success = false;
            result.ErrorMessage = "";

            result = new ResultValue { Result = -1, ErrorMessage = "things "};
            result.Result = DBHelper.Save(APIHelper.ThingsToDos);
            result.Success = false;
            result.ErrorMessage = "";

            result = new ResultValue { Result = -1, ErrorMessage = "notices"};
            result.Result = DBHelper.Save(APIHelper.Parks_Notices);
            result.Success = false;
            result.ErrorMessage = "";

            result = new ResultValue { Result = -1, ErrorMessage = "events"};
            result.Result = DBHelper.Save(APIHelper.Events);
            result.Success = false;
            result.ErrorMessage = "";

            result = new ResultValue { Result = -1, ErrorMessage = "DownLaods" };
            result.Result = DBHelper.Save(APIHelper.Downloads);
            result.Success = false;
            result.ErrorMessage = "";

            result = new ResultValue { Result = -1, ErrorMessage = "nature stuff"};
            result.Result = DBHelper.Save(APIHelper.NatureImages);
            result.Success = false;
            result.ErrorMessage = "";
            if (result.Result <= 0)
            {
                return false;
            }

            List<Parks> parks = await DBHelper.RetrieveAllParks();
            if (parks != null && parks.Count > 0)
            {
                // Duplicate park ids would make ToDictionary throw. With no parks loaded, AllParks
                // keeps its previous value.
                Settings.AllParks = parks.ToDictionary(x => x.Id, x => x);
            }


            DBHelper.StartTransaction();
            IEnumerator<Parks> parkEnumerator = Settings.AllParks.Values.GetEnumerator();
            while (await DBFillParkDataOneAtATime(parkEnumerator)) ;

            DBHelper.CommitTransaction();

            Settings.State = new State();
            Settings.State.Name = "Texas";
            // result.Success is false at this point, so UseParkSyncData is set to false.
            Settings.UseParkSyncData = result.Success;
            Settings.ParksErrorText = "";
            return true;
        }

        /// <summary>
        /// Returns true even when the media option blocks the download; false only when the device
        /// is offline.
        /// </summary>
        public static async Task<bool> RetrieveParkImages(string parkId, bool initialize)
        {
            if (Constants.DEBUG)
            {
                Logr.D(TAG + "RetrieveImages()");
            }
            var action = Settings.GetStringValue(Constants.Settings_Media_OPTION);

            if (action.Equals(AppResources.Settings_Media_Prompt))
            {
                Connectivity connectivity = await App.CheckConnectivity();
                if (!connectivity.Connected)
                {
                    return false;
                }

                ResultValue result = new ResultValue { Result = -1, ErrorMessage = Constants.FailedSaveStr };

                result = await APIHelper.GetParkImageList(Settings.AllParkParkIds[parkId]);
                if (result.Success)
                {
                    result.Result = DBHelper.Save(APIHelper.Parks_Images);
                }
            }
            return true;
        }

        /// <summary>
        /// The date is stamped before the park sync so that repeated launches do not resync, even
        /// if the sync later fails.
        /// </summary>
        public static async Task<bool> UpdateParkSyncDate()
        {
            DateTime dateTime = DateTime.Now;
            DBHelper.StartTransaction();
            DBHelper.UpdateSyncDate(Constants.SERVICE_SYNCDATE_PARKS, dateTime);
            Settings.LastDateSync_parks = dateTime;
            DBHelper.CommitTransaction();
            return true;
        }
    }
}
