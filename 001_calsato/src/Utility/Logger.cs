/*
 * Writes app log lines and analytics events. Every log call reaches Output through Out, which
 * sends level 0 to Output.Error, level 2 to Output.Info and every other level to Output.Debug. The
 * overloads that take a tag also send the line, prefixed with the tag, to a logging service
 * fetched lazily from the DependencyService; the tag-less overloads use Channel.TAG and skip that
 * service. Most analytics methods write a line built by EventId.LogLine, pass the event to
 * App.Tracker, and catch and print their own failures.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using calsato.Data;
using calsato.Utility.NLog;
using Xamarin.Forms;
using calsato.Data.Models;
using Xamarin.Essentials;
using EventId = calsato.Data.Models.EventId;
using System.Collections.Generic;

namespace calsato.Utility
{
    /*
    * Use for normal logging.
    *
    * @param tag
    * @param format
    * @param args
    */
    public static class Logger
    {
        /// <summary>
        /// The levels run from 0 (error) to 6 (high detail), with 99 meaning everything. Nothing in
        /// this class filters by level; the level only chooses the Output method and the service
        /// call.
        /// </summary>
        public static readonly int LVL_ERROR = 0;
        public static readonly int LVL_WARN = 1;
        public static readonly int LVL_INFO = 2;
        public static readonly int LVL_DEBUG = 3;

        public static readonly int LVL_DEBUG_LOW = 4;
        public static readonly int LVL_DEBUG_MEDIUM = 5;
        public static readonly int LVL_DEBUG_HIGH = 6;

        public static readonly int LVL_ALL = 99;
        
        // API-associated logging
        private static ILoggingService _nLogger = null;
        /// <summary>
        /// The service is created on first use. If the lookup throws, or returns null so that
        /// ConfigLogging throws, the error is printed through Output rather than Logger, because
        /// Logger.Error would read this property again. In that case _nLogger stays null and the
        /// next call retries. If only ConfigLogging fails on a real service, that unconfigured
        /// service is kept.
        /// </summary>
        private static ILoggingService NLogger {

            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                if(_nLogger == null) {
                    try {
                        _nLogger = DependencyService.Get<ILoggingService>();
                        _nLogger.ConfigLogging();
                    }
                    catch (Exception e) {
                        Output.Error(Channel.TAG, "Logger.NLogger() - Unable to initialize nlogger service: {0}.", e);
                    }
                }
                // we still may not have it
                return _nLogger;
            }
        }

        //apsalar
        public static readonly string EVENT_ID_SELECT = "select";
        public static readonly string EVENT_PARAM_PAGE = "page";

        //firebase
        public static readonly string ScreenView = "screen_view";
        /// <summary>
        /// ScreenView is the event name of every LogScreen call. ScreenName is the parameter key
        /// used by LogScreen and by the one-argument LogEvent.
        /// </summary>
        public static readonly string ScreenName = "screen_name";
        public static readonly string ErrorView = "error_view";
        public static readonly string ErrorFirebase = "error_aws";
        public static readonly string ErrorMsg = "error_msg";
        public static string UserId;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Out(int level, string tag, string format, params object[] args)
        {
            // Warn has level 1 and DebugLow has level 4, so both fall to the default case and
            // print through Output.Debug.
            switch (level)
            {
                case 0:
                    Output.Error(tag, format, args);
                    break;

                case 2:
                    Output.Info(tag, format, args);
                    break;

                default:
                    Output.Debug(tag, format, args);
                    break;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Error(string format, params object[] args)
        {
            Out(LVL_ERROR, Channel.TAG, format, args);
        }

        /// <summary>
        /// The service gets tag + ": " + format, with the args passed separately. For example, tag
        /// FileUtil and format "Exception: {0}." become "FileUtil: Exception: {0}.", while Output
        /// gets the tag and the format apart.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Error(string tag, string format, params object[] args)
        {
            //the NLog
            if(null != NLogger)
                NLogger.Error(tag + ": " + format, args);

            Out(LVL_ERROR, tag, format, args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Warn(string format, params object[] args)
        {
            Out(LVL_WARN, Channel.TAG, format, args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Warn(string tag, string format, params object[] args)
        {
            //the NLog
            if(null != NLogger)
                NLogger.Warn(tag + ": " + format, args);

            Out(LVL_WARN, tag, format, args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Info(string format, params object[] args)
        {
            Out(LVL_INFO, Channel.TAG, format, args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Info(string tag, string format, params object[] args)
        {
            //the NLog
            if(null != NLogger)
                NLogger.Info(tag + ": " + format, args);

            Out(LVL_INFO, tag, format, args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Debug(string format, params object[] args)
        {
            Out(LVL_DEBUG, Channel.TAG, format, args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Debug(string tag, string format, params object[] args)
        {
            //the NLog
            if(null != NLogger)
                NLogger.Debug(tag + ": " + format, args);

            Out(LVL_DEBUG, tag, format, args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DebugLow(string format, params object[] args)
        {
            Out(LVL_DEBUG_LOW, Channel.TAG, format, args);
        }

        /// <summary>
        /// DebugLow, DebugMedium and DebugHigh all call the service's Debug, so the service cannot
        /// tell them apart. Only the level given to Out differs, and Out prints all three through
        /// Output.Debug.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DebugLow(string tag, string format, params object[] args)
        {
            //the NLog
            if(null != NLogger)
                NLogger.Debug(tag + ": " + format, args);

            Out(LVL_DEBUG_LOW, tag, format, args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DebugMedium(string format, params object[] args)
        {
            Out(LVL_DEBUG_MEDIUM, Channel.TAG, format, args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DebugMedium(string tag, string format, params object[] args)
        {
            //the NLog
            if(null != NLogger)
                NLogger.Debug(tag + ": " + format, args);

            Out(LVL_DEBUG_MEDIUM, tag, format, args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DebugHigh(string format, params object[] args)
        {
            Out(LVL_DEBUG_HIGH, Channel.TAG, format, args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DebugHigh(string tag, string format, params object[] args)
        {
            //the NLog
            if(null != NLogger)
                NLogger.Debug(tag + ": " + format, args);

            Out(LVL_DEBUG_HIGH, tag, format, args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void All(string format, params object[] args)
        {
            Out(LVL_ALL, Channel.TAG, format, args);
        }

        /// <summary>
        /// All is the only overload that uses the service's Trace.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void All(string tag, string format, params object[] args)
        {
            //the NLog
            if(null != NLogger)
                NLogger.Trace(tag + ": " + format, args);

            Out(LVL_ALL, tag, format, args);
        }

        /// <summary>
        /// Sends level 0 to the tag-less Error and level 2 to the tag-less Info, so those go to
        /// Output under Channel.TAG and skip the service. Any other level prints through
        /// Output.Debug under the DependencyType tag. The message is passed in the format position.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void OutWithType(int lvl, string message)
        {
            switch (lvl)
            {
                case 0:
                    Error(message);
                    break;

                case 2:
                    Info(message);
                    break;

                default:
                    Output.Debug("DependencyType", message);
                    break;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EmailLog()
        {
            Output.EmailLog();
        }

        #region Analytics
        /// <summary>
        /// The event carries one parameter, screen_name, set to the event id itself; for example,
        /// menu_login sends screen_name menu_login. A failure is printed only through Output, so it
        /// does not reach the service.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LogEvent(string eventId) {
            try {
                // The text returned by LogLine is what gets logged.
                Output.Info(Channel.TAG, EventId.LogLine(eventId));
                var parameter = new Dictionary<string, string>();
                parameter.Add(Logger.ScreenName, eventId);
                App.Tracker.LogEvent(eventId, parameter);
            } catch (Exception e) {
                Output.Error(Channel.TAG, "Logger.LogEvent() - throwing exception : {0}", e.Message);
            }
        }

        /// <summary>
        /// The log line uses "Screen " + name, while the event is always screen_view with the name
        /// in lower case. For example, ParkDetail gives a line for "Screen ParkDetail" and
        /// screen_name "parkdetail". A null name throws in ToLower after the line is written, and
        /// the catch handles it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LogScreen(string screenName) {
            try {
                var screenToTrack = "Screen " + screenName;
                Output.Info(Channel.TAG, EventId.LogLine(screenToTrack));
                var parameter = new Dictionary<string, string>();
                parameter.Add(Logger.ScreenName, screenName.ToLower());
                App.Tracker.LogEvent(ScreenView, parameter);
            } catch (Exception e) {
                Output.Error(Channel.TAG, "Logger.LogScreen() - throwing exception : {0}", e.Message);
            }
        }

        /// <summary>
        /// There is no try/catch here, unlike the other analytics methods, so exceptions from
        /// the analytics service reach the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LogError(string errorMsg) {
            // The event name and its only parameter key are both error_view, and the parameter
            // holds the message.
            var parameter = new Dictionary<string, string>();
            parameter.Add(Logger.ErrorView, errorMsg);
            App.Tracker.LogEvent(ErrorView, parameter);
        }

        /// <summary>
        /// Sends exactly the one given parameter; no screen_name is added.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LogEvent(string eventId, string paramName, string value) {
            try {
                Output.Info(Channel.TAG, EventId.LogLine(eventId));
                var parameter = new Dictionary<string, string>();
                parameter.Add(paramName, value);
                App.Tracker.LogEvent(eventId, parameter);
            } catch (Exception e) {
                Output.Error(Channel.TAG, "Logger.LogEvent() - throwing exception : {0}", e.Message);
            }
        }

        /// <summary>
        /// The caller's dictionary is passed on as it is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LogEvent(string eventId, IDictionary<string, string> parameters) {
            try {
                Output.Info(Channel.TAG, EventId.LogLine(eventId));
                App.Tracker.LogEvent(eventId, parameters);
            } catch (Exception e) {
                Output.Error(Channel.TAG, "Logger.LogEvent() - throwing exception : {0}", e.Message);
            }
        }

        /// <summary>
        /// There is no try/catch here, so a tracker failure reaches the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetUserId(string userId) {
            App.Tracker.SetUserId(userId);
        }
        /// <summary>
        /// Cancelled calls are expected (the user left, or the call timed out) and not errors.
        /// </summary>
        public static bool IsShouldLogError(Exception e)
        {
            // TaskCanceledException derives from OperationCanceledException, so a cancelled HTTP
            // call also returns false.
            return !(e is OperationCanceledException);
        }

        /// <summary>
        /// Goes through the tagged Error, so the line reaches both the service and Output under
        /// Channel.TAG. Unlike LogError(string), this overload sends nothing to analytics.
        /// </summary>
        public static void LogError(string message, Exception e)
        {
            Error(Channel.TAG, "{0}: {1}", message, e);
        }
        #endregion //analytics

        #region Method tracing
        /// <summary>
        /// Tag of the method entry and exit lines.
        /// </summary>
        public static readonly string TraceTag = "Trace";

        /// <summary>
        /// Writes an entry line for a given method, such as "(+) FiltersUtil.LoadFilters". A method
        /// with no declaring type prints an empty class part.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TraceMethod(string tag, MethodBase method)
        {
            Debug(tag, "(+) {0}.{1}", method.DeclaringType?.Name, method.Name);
        }

        /// <summary>
        /// The compiler fills member and file from the call site, so a bare call from LoadFilters
        /// in FiltersUtil.cs logs "(+) FiltersUtil.LoadFilters" under the Trace tag. Passing
        /// arguments replaces those values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void methodEnter([CallerMemberName] string member = null, [CallerFilePath] string file = null)
        {
            Debug(TraceTag, "(+) {0}.{1}", System.IO.Path.GetFileNameWithoutExtension(file), member);
        }

        /// <summary>
        /// Pairs with methodEnter and marks the exit with (-).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void methodExit([CallerMemberName] string member = null, [CallerFilePath] string file = null)
        {
            Debug(TraceTag, "(-) {0}.{1}", System.IO.Path.GetFileNameWithoutExtension(file), member);
        }
        #endregion
    } // class Logger
} // namespace calsato.Utility
