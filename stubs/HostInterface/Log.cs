// Stand-in for the host software manager's logging, which can't be had here: one line a call on standard error.
using System;

namespace Intel.SoftwareManager.Logging
{
    public static class Log
    {
        public static void LogMessage(string message)
        {
            Console.Error.WriteLine("INFO: " + message);
        }

        public static void LogWarning(string message)
        {
            Console.Error.WriteLine("WARNING: " + message);
        }

        public static void LogError(string message)
        {
            Console.Error.WriteLine("ERROR: " + message);
        }
    }
}
