/*
 * Keeps the stored notice set in step with the server. IsNoticesSetNeedUpdateAsync compares the
 * remote notice id count with Settings.CNoticeSet, and the database's most recent notices with the
 * head of that set. Only when they differ does it run the full retrieval. The retrieval fetches
 * through APIHelper, saves to the database, adopts APIHelper.CNoticeSet as Settings.CNoticeSet,
 * rebuilds Settings.NewsMenuQueue with optional media preloading, and then stamps the news sync
 * date. A ResultValue carries each outcome: Val -1 means offline or no data, and Success is true
 * only when the retrieval reaches its end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Newtonsoft.Json;
using calsato.Data.API;
using calsato.Data.Models;
using calsato.Data.Utility;
using calsato.Data.ViewModel;

namespace calsato.Utility
{
    public static class NoticesUtil
    {
        public static string TAG = "NoticesUtil ";

        /// <summary>
        /// Being async void, this cannot be awaited, so the caller moves on at the first incomplete
        /// await and the retrieval's ResultValue is discarded.
        /// </summary>
        public static async void SyncNoticesNow()
        {
            await NoticesUtil.RetrieveNoticesAndUpdateSyncDateAPI();

        }

        public static async Task<bool> IsNoticesSetNeedUpdateAsync()
        {

            // resultSize is overwritten only when Val is above -1. When offline, or when the
            // server has fewer ids than the set (e.g. 8 remote and 10 local gives -2), it stays
            // true and the recent-list comparison decides.
            bool resultSize = true;
            ResultValue result = await GetNoticesSizeAndCheckSyncDateAPI();
            if (result.Val > -1)
            {
                resultSize = result.Success;
            }

            // check if the last synch'ed notice is different
            bool diffLastNotice = false;
            // The same limit bounds both the database read here and the head of the set compared
            // in CheckIfDifferentLastNotices, so the two lists line up index by index.
            int limit = Constants.MAIN_MENU_NOTICE_COUNT;
            if (resultSize)
            {

                List<Notices> cNoticeRecentList = await DBHelper.GetCNoticeRecentList(limit);
                // More notices on the server than in the set also means the set is out of date.
                diffLastNotice = result.Val > 0 || CheckIfDifferentLastNotices(cNoticeRecentList);

                // if there was a difference between last synch'ed notices, update data
                if (diffLastNotice)
                {
                    bool resultnotice = false;
                    // Success is reported only when the retrieval gives Val above -1 and Success
                    // true, which the full path marks with Val 1.
                    ResultValue result2 = await RetrieveNoticesAndUpdateSyncDateAPI();
                    if (result2.Val > -1)
                    {
                        resultnotice = result2.Success;
                    }
                    return resultnotice;
                }
                else
                {
                    // notices are already up to date
                    return true;
                }
            }
            else
            {
                // Reached only when the size check reports Val above -1 with Success false.
                return false;
            }
        }

        /// <summary>
        /// Val is the remote id count minus the local count, e.g. 12 remote and 10 local gives
        /// 2; it is -1 when offline or when no ids came back.
        /// </summary>
        private static async Task<ResultValue> GetNoticesSizeAndCheckSyncDateAPI()
        {
            // Starts as the offline result; the fields are overwritten only once ids have been
            // fetched.
            ResultValue result = new ResultValue { Val = -1, Message = AppResource.Updating_News };
            bool currentlyConnected = (await RestUtil.GetConnectivityStatus()).IsConnected;
            if (!currentlyConnected)
            {
                return result;
            }

            // The fetch fills APIHelper.NoticeIds as a side effect; the null check below is the
            // only sign that it failed.
            await APIHelper.GetNoticeIds();

            if (APIHelper.NoticeIds == null)
            {
                return result;
            }

            // A null set is replaced by an empty list so the count arithmetic below has something
            // to read.
            if (Settings.CNoticeSet == null)
            {
                Settings.CNoticeSet = new List<Notices>();
            }

            // With an empty set the full remote count is the difference, e.g. 12 ids and no stored
            // notices gives Val 12.
            if (Settings.CNoticeSet.Count == 0)
            {
                result.Val = APIHelper.NoticeIds.Count;
            }
            else
            {
                result.Val = APIHelper.NoticeIds.Count - Settings.CNoticeSet.Count;
            }
            result.Success = true;
            result.Message = "";
            return result;
        }
        /// <summary>
        /// The steps run in order: fetch, recheck the connection, save, adopt the set, build the
        /// menu queue and media, then stamp the sync date. Each early return leaves Val at -1 or
        /// the save count, with Success false.
        /// </summary>
        private static async Task<ResultValue> RetrieveNoticesAndUpdateSyncDateAPI()
        {
            // Defaults to the offline result, returned unchanged if there is no connection before
            // the fetch.
            ResultValue result = new ResultValue { Val = -1, Message = AppResource.Updating_News };
            bool currentlyConnected = (await RestUtil.GetConnectivityStatus()).IsConnected;
            if (!currentlyConnected)
            {
                return result;
            }
            // Fills APIHelper.CNoticeSet. Losing the connection during the fetch is detected only
            // by the recheck that follows.
            await APIHelper.GetNotices();

            calsato.Data.ViewModel.Connectivity connectivity1 = await RestUtil.GetConnectivityStatus();
            if (!connectivity1.IsConnected)
            {
                // connection failed
                // perform no data handler
                result.Val = -1;
                result.Success = false;

                string prefix = Constants.TimeoutStr + Constants.SERVICE_SYNCDATE_NEWS + ". ";
                result.Message = prefix +  AppResource.Error_Try_Again;
                return result; 
            }


            // Save returns a count. Only a negative count stops the sync, so a save of zero rows
            // still carries on.
            result.Val = DBHelper.Save(APIHelper.CNoticeSet);
            result.Success = false;
            result.Message = "";
            if (0 > result.Val ) 
            {
                // save failure
                // perform no data handler
                calsato.Data.ViewModel.Connectivity connectivity2 = await RestUtil.GetConnectivityStatus();
                if (!connectivity2.IsConnected)
                {
                    string prefix = Constants.ConnectionStr + Constants.SERVICE_SYNCDATE_NEWS + ". ";
                    result.Message = prefix + AppResource.Internet_Available;
                }
                else
                {
                    string prefix = Constants.OperationFailedStr + Constants.SERVICE_SYNCDATE_NEWS + ". ";
                    result.Message = prefix + AppResource.Error_Try_Again;
                }
                return result;
            }

            // Must come before StoreInitialAssetsToFileSystem, which builds the menu queue from
            // Settings.CNoticeSet.
            Settings.CNoticeSet = APIHelper.CNoticeSet;

            bool isStored = await StoreInitialAssetsToFileSystem();
            if (!isStored)
            {
                calsato.Data.ViewModel.Connectivity connectivity4 = await RestUtil.GetConnectivityStatus();
                if (!connectivity4.IsConnected)
                {
                    string prefix = Constants.ConnectionStr + Constants.SERVICE_SYNCDATE_NEWS + ". ";
                    result.Message = prefix + AppResource.Internet_Available;
                }
                else
                {
                    string prefix = Constants.ErrorLoadingStr + Constants.SERVICE_SYNCDATE_NEWS + ". ";
                    result.Message = prefix + AppResource.Error_Try_Again;
                }

                return result;
            }
            // Val 1 is the success marker the caller tests with Val above -1.
            result.Val = 1;
            result.Success = true;
            result.Message = "";

 
            // update the cnotice, but not the actually set of notices to match information. 
            await UpdateNoticeSyncDate();
            // Assigned again after the sync date update, because that update can run the parks
            // check before returning.
            Settings.CNoticeSet = APIHelper.CNoticeSet;
            return result;
        }

        private static async Task<bool> StoreInitialAssetsToFileSystem()
        {
            if (Constants.DEBUG)
            {
                Logger.Debug(TAG + "HandleNoticesInitialAssets()");
            }
            Queue<Notices> que = new Queue<Notices>();
            // Take returns fewer items when the set is shorter than MAIN_MENU_NOTICE_COUNT, e.g. a
            // set of 3 with a count of 5 gives a queue of 3.
            List<Notices> topNCNotices = Settings.CNoticeSet.Take(Constants.MAIN_MENU_NOTICE_COUNT).ToList();

            foreach (var notice in topNCNotices)
            {
                // Copies nine fields into a new object, so the queue holds its own Notices
                // instances rather than the set's.
                var item = new Notices
                {
                    Id = notice.Id,
                    Title = notice.Title,
                    Message = notice.Message,
                    Tags = notice.Tags,
                    Uuid = notice.Uuid,
                    Start = notice.Start,
                    End = notice.End,
                    Modified = notice.Modified,
                    Type = notice.Type
                };
                que.Enqueue(item);
            }

            // Replaces the whole queue; the previous queue's items are dropped.
            Settings.NewsMenuQueue = que;



            // check preload Image File System if its empty 
            bool need_to_preload_media = Constants.PRELOAD_MEDIA;

            if (need_to_preload_media)
            {
                // add any images
                List<string> dnlds = new List<string>();
                foreach (Notices  news in Settings.NewsMenuQueue)
                {
                    int createMediaBlob;
                    // A notice that starts after today passes true to the blob creation call.
                    if (news.Start > DateTime.Today)
                    {
                        createMediaBlob = await FileManager.CreateANewsItemMediaBlobFile(news, true);
                    }
                    else
                    {
                        createMediaBlob = await FileManager.CreateANewsItemMediaBlobFile(news);
                    }

                    // A positive result means a blob was handled. A result of 2 also records the
                    // title, which triggers the alert below. Zero or less is only logged.
                    if (0 < createMediaBlob)
                    {
                        if (createMediaBlob == 2)
                        {
                            dnlds.Add(news.Title);
                        }
                    }
                    else
                    {
                        if (Constants.DEBUG)
                        {
                            Logger.Debug(TAG + "HandleNewsInitialAssets():queue is empty");
                        }
                    }
                }

                if (0 < dnlds.Count)
                {   
                    // calc file size from preloaded pics
                    double total = await FileManager.GetNewsItemMediaBlobStorageUsageTotal();
                    if (0 < total)
                    {
                        // Scales the total by one millionth and rounds, e.g. 2,600,000 gives 3.
                        long mb = (long)Math.Round(total * 0.000001, 0);
                        string filesize = mb.ToString() + AppResource.New_Size_Boundry;
                        // Only the first recorded title is named in the alert, however many were
                        // added.
                        UserDialogs.Instance.Alert(AppResource.New_Update_Dtl+filesize + "\n\n" +  dnlds.First() + " " + AppResource.New_Update_Dtl_Not_Ready, AppResource.New_Update);
                    }
                    else
                    {
                        UserDialogs.Instance.Alert(AppResource.New_Update_Dtl+ "\n\n" + dnlds.First() + " " + AppResource.New_Update_Dtl_Not_Ready, AppResource.New_Update);
                    }
                }
            }
            return true;
        }

        private static bool CheckIfDifferentLastNotices(List<Notices> cNoticeRecentList)
        {
            // An error flag or an empty stored set reports no difference. For an empty set the
            // caller then relies on the remote count being above zero.
            if (Settings.ParkNoticeError || (Settings.CNoticeSet != null && Settings.CNoticeSet.Count == 0))
            {
                Logger.Debug(Settings.ParkNoticeErrorText);
                return false;
            }

            // if nobody is there return true
            if (cNoticeRecentList == null || cNoticeRecentList.Count == 0)
            {
                // No stored recent notices counts as a difference, so the caller fetches.
                return true;
            }

            // if there is some mismatch return true (a set smaller than the menu has all its notices
            // in the recent list)
            if (cNoticeRecentList.Count != Math.Min(Constants.MAIN_MENU_NOTICE_COUNT, Settings.CNoticeSet.Count))
            {
                return true;
            }
            if (Settings.CNoticeSet.Count < cNoticeRecentList.Count)
            {
                return true;
            }
            int i;
            // Compares position by position with Equals, so a reordering alone counts as a
            // difference.
            for (i = 0; i < cNoticeRecentList.Count; i++)
            {
                if (!cNoticeRecentList[i].Equals(Settings.CNoticeSet[i]))
                {
                    return true;
                }
            }
            return false;
        }
        private static async Task<bool> UpdateNoticeSyncDate()
        {
            // Local time is stored both in the database and in LastDateSync_News.
            DateTime dateTime = DateTime.Now;
            DBHelper.StartTransaction();
            DBHelper.UpdateSyncDate(Constants.SERVICE_SYNCDATE_NEWS, dateTime);
            if (Settings.UseParkSyncData)
            {
                // The parks check is awaited between start and commit, so its database work runs
                // while this transaction is open.
                await ParksUtil.IsParksSetNeedUpdateAsync();
            }
            Settings.LastDateSync_News = dateTime;
            DBHelper.CommitTransaction();
            return true;
        }
    }
}
