/*
 * Declares a logging contract with six levels. Info, Debug, Trace and Warn each take either a
 * plain message or a format with params arguments. Error and Fatal add two more overloads that
 * take an Exception first. EmailLog takes nothing and returns nothing. Implementations must expect
 * ConfigLogging to be called before anything else.
 */
using System;
using System.Runtime.CompilerServices;

namespace calsato.Utility.NLog
{
    public interface ILoggingService
    {
        /// <summary>
        /// Sets up the targets and the logger; every other member needs it first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ConfigLogging();

        [MethodImpl(MethodImplOptions.NoInlining)]
        void Info(string message);

        /// <summary>
        /// A call with a single string binds to Info(string message), not here, because overload
        /// resolution prefers the unexpanded form. This overload is chosen only when extra
        /// arguments follow the format.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void Info(string format, params object[] args);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void Error(string message);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void Error(string format, params object[] args);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void Error(Exception e, string message);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void Error(Exception e, string format, params object[] args);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void Fatal(string message);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void Fatal(string format, params object[] args);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void Fatal(Exception e, string message);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void Fatal(Exception e, string format, params object[] args);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void Debug(string message);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void Debug(string format, params object[] args);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void Trace(string message);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void Trace(string format, params object[] args);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void Warn(string message);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void Warn(string format, params object[] args);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void EmailLog();
    }
}
