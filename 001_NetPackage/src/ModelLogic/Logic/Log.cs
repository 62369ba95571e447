/*
 * Routes log lines at four levels to handlers supplied by callers. Each level has a public enable
 * flag and its own multicast delegate. A message is formatted and delivered only when its flag is
 * on and at least one handler has been appended. Handlers can be added but not removed, and with
 * no handlers every call does nothing.
 */
using Cafe.Core;
using Cafe.Model;

namespace Cafe
{
    public class Log
    {
        public static bool InfoLogEnanbled = true;
        public static bool ErrorLogEnabled = true;
	    public static bool WarnLogEnabled = true;
	    public static bool DebugLogEnabled = true;
	    
        public delegate void LogDelegate(string line);
        static LogDelegate _infoDelegate;
        static LogDelegate _errorDelegate;
        static LogDelegate _warnDelegate;
        static LogDelegate _debugDelegate;
        
        /// <summary>
        /// Every member is static; the private constructor stops instances from being created.
        /// </summary>
        private Log() { }

        /// <summary>
        /// Adds the same handler to all four levels. Because delegates combine, appending a handler
        /// twice makes it run twice per message.
        /// </summary>
        public static void AppendDelegateAll(LogDelegate m)
        {
            _infoDelegate  += m;
            _errorDelegate += m;
            _warnDelegate  += m;
            _debugDelegate += m;
        }
        
        public static void AppendInfoDelegate(LogDelegate m)
        {
            _infoDelegate += m;
        }
        
        public static void AppendErrorDelegate(LogDelegate m)
        {
            _errorDelegate += m;
        }
        public static void AppendWarnDelegate(LogDelegate m)
        {
            _warnDelegate += m;
        }	    
        public static void AppendDebugDelegate(LogDelegate m)
        {
            _debugDelegate += m;
        }
        
        /// <summary>
        /// string.Format runs only after both checks pass, so a disabled level skips formatting.
        /// When the level is enabled, placeholders beyond the supplied args still throw
        /// FormatException.
        /// </summary>
        public static void Info(string format, params object[] args)
        {
            if (InfoLogEnanbled && _infoDelegate != null)
                _infoDelegate(string.Format(format, args));
        }
        /// <summary>
        /// Passes line through unformatted, so braces in it are not read as placeholders.
        /// </summary>
        public static void Info(string line)
        {
            if (InfoLogEnanbled && _infoDelegate != null)
                _infoDelegate(line);
        }
        public static void Error(string format, params object[] args)
        {
            if (ErrorLogEnabled && _errorDelegate != null)
                _errorDelegate(string.Format(format, args));
        }

        public static void Error(string line)
        {
            if (ErrorLogEnabled && _errorDelegate != null)
                _errorDelegate(line);
        }
        public static void Warn(string format, params object[] args)
        {
            if (WarnLogEnabled && _warnDelegate != null)
                _warnDelegate(string.Format(format, args));
        }
        public static void Warn(string line)
        {
            if (WarnLogEnabled && _warnDelegate != null)
                _warnDelegate(line);
        }
        public static void Debug(string format, params object[] args)
        {
            if (DebugLogEnabled && _debugDelegate != null)
                _debugDelegate(string.Format(format, args));
        }
        public static void Debug(string line)
        {
            if (DebugLogEnabled && _debugDelegate != null)
                _debugDelegate(line);
        }
    }
}
