using Flurl.Http;
using Plugin.Connectivity;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using calsato.Data.API;
using calsato.Data.Common;
using calsato.Data.ViewModel;
using calsato.Utility.NLog;

namespace calsato.Utility
{
    public static class RestUtil
    {
        //tags
        public static string TAG = "[" + typeof(RestUtil).Name + "]";

        //2 second timeout on the reachability check
        private const int TIMEOUT = 2000;

        //get connectivity
        public static async Task<Connectivity> GetConnectivityStatus()
        {
            // IsConnected, IsWSReachable and Status are always set. Message is set only in the
            // no-network case.
            Connectivity connectivity = new Connectivity();
            connectivity.IsConnected = CrossConnectivity.Current.IsConnected;

            // There are two stages: first the device network flag, then whether the web API's
            // host answers within TIMEOUT.
            if (CrossConnectivity.Current.IsConnected)
            {
                //check for accessibility
                bool status = false;
                // IsWSReachable is true only when the base URL answers within 2000 ms.
                Uri server = new Uri(Config.BaseUrl);
                status = await CrossConnectivity.Current.IsRemoteReachable(server.Host, server.Port, TIMEOUT);

                //if we have success, update to an online architecture
                if (status)
                {
                    //nlog
                    CrossLoggingService.Current.Info("[DBUTIL] Timeout check returns valid, local server is online.");

                    connectivity.Status = AppResource.ModeBuiltin;
                    connectivity.IsWSReachable = true;
                    return connectivity;
                }
                else
                {
                    //nlog
                    CrossLoggingService.Current.Info("[DBUTIL] Timeout check returns invalid, local server is offline or slow.");

                    //check external to see if we are really off
                    connectivity.Status = AppResource.ModeOnline;
                    // The network is up but the base URL is unreachable or slower than the
                    // timeout. IsWSReachable is false while Status is ModeOnline.
                    connectivity.IsWSReachable = false;
                    return connectivity;
                }
            }
            else
            {
                //nlog
                CrossLoggingService.Current.Info("[DBUTIL] No active network connection detected.");
                CrossLoggingService.Current.Info("[DBUTIL] Operate in offline mode.");

                //update the view component
                connectivity.IsWSReachable = false;
                // No network at all gives offline mode plus a message for the user.
                connectivity.Status = AppResource.ModeOffline;
                connectivity.Message = AppResource.MessConnAppUnavailable;
                return connectivity;
            }
        }

        //ping server status
        public static async Task<bool> GetWebServerStatus()
        {
            // For example, this builds FIELD_SYSTEM_SETTINGS + "/SERVER_STATUS".
            string query = APIHelper.FIELD_SYSTEM_SETTINGS + '/' + "SERVER_STATUS";

            //operate
            try
            {
                //attempt to pull server status
                string remote = await APIHelper.ApiClient.Request(query).GetStringAsync();
                // The body may come back as a quoted JSON string. Trimming turns "\"ONLINE\"" into
                // ONLINE. Only that exact, case-sensitive text counts as up.
                string response = remote.Trim('"');

                //test for response
                if (response.Equals(""))
                {
                    //nlog
                    CrossLoggingService.Current.Info("[DBUTIL] Determine status response is null.");
                    // An empty body counts as down.
                    return false;
                }

                //otherwise return the response from the server
                return response.Equals("ONLINE");
            }
            catch (FlurlHttpTimeoutException)
            {
                //nlog
                CrossLoggingService.Current.Info("[DBUTIL] Status Endpoint Timed Out.");
                // This catch must stay above FlurlHttpException because the timeout exception
                // derives from it. In the reverse order the timeout catch could never be reached
                // and would not compile.
                return false;
            }
            catch (FlurlHttpException)
            {
                //nlog
                CrossLoggingService.Current.Info("[DBUTIL] Network connection live, but services are offline.");
                // Expected HTTP failures return false without being sent to crash analytics. Only
                // unexpected exceptions are tracked.
                return false;
            }
            catch (Exception e)
            {
                //nlog
                CrossLoggingService.Current.Info("[DBUTIL] Determine status issue.");
                CrossLoggingService.Current.Error("[DBUTIL] " + e.Message);

                //analytics
                Logger.LogError(e.Message);

                //return failure
                return false;
            }
        }
    }
}
