// Stand-in for the Unity engine (UnityEngine): Debug logging to the console (errors/exceptions/warnings to stderr) and to the registered log callback.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => Write(LogType.Log, message, null);
        /// <summary>
        /// Both context overloads drop the object; Unity uses it to highlight that object in the
        /// editor.
        /// </summary>
        public static void Log(object message, Object context) => Write(LogType.Log, message, null);
        public static void LogWarning(object message) => Write(LogType.Warning, message, null);
        public static void LogError(object message) => Write(LogType.Error, message, null);
        public static void LogError(object message, Object context) => Write(LogType.Error, message, null);
        public static void LogException(Exception exception) => LogException(exception, null);
        public static void LogException(Exception exception, Object context) =>
            Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.StackTrace);

        /// <summary>Pauses the editor in Unity; nothing to pause here.</summary>
        public static void Break() { }

        static readonly object s_lock = new object();

        static void Write(LogType type, object message, string stackTrace)
        {
            string text = message == null ? "Null" : message.ToString();
            stackTrace ??= type == LogType.Log || type == LogType.Warning ? "" : Environment.StackTrace;
            lock (s_lock)
            {
                var writer = type == LogType.Log ? Console.Out : Console.Error;
                writer.WriteLine(type == LogType.Log ? text : $"[{type}] {text}");
                if (type == LogType.Exception && stackTrace.Length > 0) writer.WriteLine(stackTrace);
            }
            Application.RaiseLog(text, stackTrace, type);
        }
    }
}
