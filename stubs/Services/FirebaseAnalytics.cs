// Stand-in for the Firebase Analytics service (namespace Firebase.Analytics): LogEvent keeps each
// event with its parameters in FirebaseAnalytics.LoggedEvents, in order, for tests to read, and
// writes one line per event to standard error ("[analytics] Name(param=value)") for the host's runs.
using System.Collections.Generic;

namespace Firebase.Analytics
{
    /// <summary>One logged event: its name and its parameters by name.</summary>
    public class LoggedEvent
    {
        internal LoggedEvent(string name, string parameterName, object parameterValue)
        {
            Name = name;
            Parameters = new Dictionary<string, object>();
            if (parameterName != null) Parameters[parameterName] = parameterValue;
        }
        public string Name { get; private set; }
        public Dictionary<string, object> Parameters { get; private set; }
        public override string ToString()
        {
            var parts = new List<string>();
            foreach (var kv in Parameters) parts.Add(kv.Key + "=" + kv.Value);
            return Name + (parts.Count > 0 ? "(" + string.Join(", ", parts.ToArray()) + ")" : "");
        }
    }

    public static class FirebaseAnalytics
    {
        /// <summary>Every event logged so far, oldest first.</summary>
        public static readonly List<LoggedEvent> LoggedEvents = new List<LoggedEvent>();

        public static void LogEvent(string name) { Log(name, null, null); }
        public static void LogEvent(string name, string parameterName, string parameterValue) { Log(name, parameterName, parameterValue); }
        public static void LogEvent(string name, string parameterName, long parameterValue) { Log(name, parameterName, parameterValue); }

        private static void Log(string name, string parameterName, object parameterValue)
        {
            if (string.IsNullOrEmpty(name)) return;
            LoggedEvent e = new LoggedEvent(name, parameterName, parameterValue);
            lock (LoggedEvents) LoggedEvents.Add(e);
            System.Console.Error.WriteLine("[analytics] " + e);
        }
    }
}
