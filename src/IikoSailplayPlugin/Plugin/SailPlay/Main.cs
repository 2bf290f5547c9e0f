/*
 * Run logs the project, version and environment it is given as one information line through
 * Serilog's static Log, and Stop logs a single line saying it stopped.
 */
using System;
using System.Collections.Generic;
using Serilog;

namespace Plugin.SailPlay
{
    public static class Main
    {
        public static void Run(Stack<IDisposable> subscriptions, string projectName, string releaseType,
            string releaseVersion)
        {
            Log.Information("SailPlay runs: {ProjectName}, version {ReleaseVersion}, env {ReleaseType}",
                projectName, releaseVersion, releaseType);
        }

        public static void Stop()
        {
            Log.Information("SailPlay stopped");
        }
    }
}
