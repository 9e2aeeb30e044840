// Stand-in for UnityEngine.Debug (log to the console and to Application.logMessageReceived).
using System;

namespace UnityEngine
{
    public static class Debug
    {
        // A development build when the start says so (the host's `dev`).
        public static bool isDebugBuild { get; set; }

        private static void Write(LogType type, object message, Object context)
        {
            string text = message?.ToString() ?? "Null";
            string prefix = type == LogType.Log ? "" : "[" + type + "] ";
            // The context's name is added to the console line here; Unity prints no context name
            // and uses the context only to point at the object, while log handlers get the bare
            // message in both.
            Console.Out.WriteLine(prefix + text + (Object.Alive(context) ? " (" + context.name + ")" : ""));
            Application.RaiseLog(text, null, type);
        }

        public static void Log(object message) => Write(LogType.Log, message, null);

        public static void Log(object message, Object context) => Write(LogType.Log, message, context);

        public static void LogFormat(string format, params object[] args) => Write(LogType.Log, string.Format(format, args), null);

        public static void LogWarning(object message) => Write(LogType.Warning, message, null);

        public static void LogWarning(object message, Object context) => Write(LogType.Warning, message, context);

        public static void LogError(object message) => Write(LogType.Error, message, null);

        public static void LogError(object message, Object context) => Write(LogType.Error, message, context);

        public static void LogErrorFormat(string format, params object[] args) => Write(LogType.Error, string.Format(format, args), null);

        public static void LogErrorFormat(Object context, string format, params object[] args) => Write(LogType.Error, string.Format(format, args), context);

        public static void LogException(Exception exception) => LogException(exception, null);

        public static void LogException(Exception exception, Object context)
        {
            Console.Out.WriteLine("[Exception] " + exception + (Object.Alive(context) ? " (" + context.name + ")" : ""));
            Application.RaiseLog(exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? "", LogType.Exception);
        }
    }
}
