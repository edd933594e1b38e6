using NLog;
using NLog.Config;
using NLog.Targets;
using System;
using System.IO;
using calsato.DS;
using calsato.Utility.NLog;
using Xamarin.Essentials;
using Xamarin.Forms;

[assembly: Dependency(typeof(LoggingService))]

namespace calsato.Utility.NLog
{
    //bound to implementation of ILoggingService
    internal class LoggingService : ILoggingService
    {
        /*****  LOGGING MANAGER  *****/
        //helper log factory
        public static string TAG = "[" + typeof(LoggingService).Name + "]";

        //permissions
        private LogFactory logFactory = null;
        /// <summary>
        /// Every logging method dereferences this logger, so it must be assigned before the first
        /// call.
        /// </summary>
        private ILogger _logger;

        //return the LogFactory
        private LogFactory LogFactory => logFactory;
        private ILogger Logger => _logger;

        /// <summary>
        /// Takes the platform's NLog config file where there is one, else logs Debug and above to
        /// a file in the app data folder (target "memory").
        /// </summary>
        public void ConfigLogging()
        {
            lock (this)
            {
                if (_logger != null) return;

                var configFile = DependencyService.Get<INLogHelper>()?.ConfigFilePath;
                if (configFile != null && File.Exists(configFile))
                {
                    LogManager.Configuration = new XmlLoggingConfiguration(configFile);
                }
                else
                {
                    var config = new LoggingConfiguration();
                    var fileTarget = new FileTarget("memory")
                    {
                        FileName = Path.Combine(FileSystem.AppDataDirectory, Constants.LOG_NAME + ".log"),
                        Layout = "${longdate} ${level} ${message} ${exception:format=message}"
                    };
                    config.AddRule(LogLevel.Debug, LogLevel.Fatal, fileTarget);
                    LogManager.Configuration = config;
                }

                logFactory = LogManager.LogFactory;
                _logger = LogManager.GetLogger(Constants.LOG_NAME);
            }
        }

        /*****  GENERATE LogFactory Facets  *****/
        //logger private implementation is independent local files
        //we need to CLEAR this every time we launch the app
        public void Error(string message)
        {
            // Plain message overloads pass the text straight to NLog.
            Logger.Error(message);
        }
        public void Error(Exception e, string message)
        {
            // The exception goes first, as NLog expects, so it is recorded as the exception and
            // not as a format argument.
            Logger.Error(e, message);
        }
        public void Error(string format, params object[] args)
        {
            // Format overloads leave formatting to NLog, which skips it when the level is
            // disabled.
            Logger.Error(format, args);
        }
        public void Error(Exception e, string format, params object[] args)
        {
            Logger.Error(e, format, args);
        }


        /*****  GENERATE LogFactory Facets  *****/
        //debugging log
        //this log captures all activity of the application, works in Release Mode as well
        public void Fatal(string message)
        {
            Logger.Fatal(message);
        }

        public void Fatal(string format, params object[] args)
        {
            Logger.Fatal(format, args);
        }

        public void Fatal(Exception e, string message)
        {
            Logger.Fatal(e, message);
        }

        public void Fatal(Exception e, string format, params object[] args)
        {
            Logger.Fatal(e, format, args);
        }

        /*****  GENERATE LogFactory Facets  *****/
        //debugging log
        //this log captures all activity of the application, works in Release Mode as well
        public void Debug(string message)
        {
            Logger.Debug(message);
        }

        public void Debug(string format, params object[] args)
        {
            Logger.Debug(format, args);
        }

        /*****  GENERATE LogFactory Facets  *****/

        public void Info(string message)
        {
            Logger.Info(message);
        }

        /// <summary>
        /// Although the parameter is named message, it is used as a format together with args.
        /// </summary>
        public void Info(string message, params object[] args)
        {
            Logger.Info(message, args);
        }

        /*****  GENERATE LogFactory Facets  *****/
        //debugging log
        //this log captures all activity of the application, works in Release Mode as well
        public void Trace(string message)
        {
            Logger.Trace(message);
        }

        public void Trace(string format, params object[] args)
        {
            Logger.Trace(format, args);
        }

        /*****  GENERATE LogFactory Facets  *****/
        //debugging log
        //this log captures all activity of the application, works in Release Mode as well
        public void Warn(string message)
        {
            Logger.Warn(message);
        }

        public void Warn(string format, params object[] args)
        {
            Logger.Warn(format, args);
        }

        /*****  GENERATE LogFactory Facets  *****/
        public void ChangeLogLevel(LogLevel level)
        {
            //ensures multiple threads can't trample this component
            lock (this)
            {
                //get all targets in memory
                //db of components in in configuration
                //find if one exists and is of FileTarget variety
                FileTarget fileTarget = (FileTarget)(LogManager.Configuration.FindTargetByName("memory"));

                //if it is a target for FileResult in config
                if (fileTarget != null)
                {
                    //adjust the layout memory
                    fileTarget.Layout = "${callsite}::${message}::${exception:format=message}";

                    //turn this on for command line
                    fileTarget.LineEnding = LineEndingMode.None;
                }

                //change the log level on the running config
                LogManager.Configuration.LoggingRules[0].SetLoggingLevels(level, LogLevel.Fatal);
                // The first rule's range runs from the given level up to Fatal, so Info enables
                // Info, Warn, Error and Fatal. Reconfiguring makes loggers that already exist pick
                // up the new levels, not just loggers created later.
                LogManager.ReconfigExistingLoggers();
            }
        }

        public void EmailLog()
        {
            //ensures multiple threads can't trample this component
            lock (this)
            {
            }
        }
    }
}
