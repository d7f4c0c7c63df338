// Stand-in for the Unity engine (UnityEngine): Debug (log lines go to EngineHost.Output).
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            // Only prints the message; Unity also records a stack trace.
            EngineHost.Output.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            EngineHost.Output.WriteLine("[Warning] " + message);
        }

        public static void LogError(object message)
        {
            EngineHost.Output.WriteLine("[Error] " + message);
        }

        public static void LogException(Exception exception)
        {
            EngineHost.Output.WriteLine("[Exception] " + exception);
        }
    }
}
