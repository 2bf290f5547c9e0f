/*
 * Runs the plug-in's EntryPoint against a fake host that records each iikoFront log call as a line
 * of text. The first test starts the plug-in and logs through Serilog's static Log. It expects
 * every line in the host log, and Warning and above captured by Sentry with the host's names as
 * tags. It also expects the stop lines on Dispose. The second test starts without host operations
 * and expects exactly one Error line rather than an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Plugin;
using Resto.Front.Api;
using Sentry;
using Serilog;
using Xunit;

namespace Tests
{
    // PluginContext, Log.Logger and SentrySdk are static: these tests stay in one class.
    public class EntryPointTests
    {
        private sealed class Host : ILog, IOperationService
        {
            public readonly List<string> Lines = new List<string>();

            public void Info(string message) => Lines.Add("Info " + message);
            public void Warn(string message) => Lines.Add("Warn " + message);
            public void Error(string message) => Lines.Add("Error " + message);
            /// <summary>
            /// The exception shows only as its message in brackets, which gives "Error failed
            /// (boom)" below.
            /// </summary>
            public void Error(string message, Exception exception) => Lines.Add($"Error {message} ({exception.Message})");

            public Terminal GetHostTerminal() => new Terminal { Name = "Till 1" };
            public TerminalsGroup GetHostTerminalsGroup() => new TerminalsGroup { Name = "Hall" };
            public Restaurant GetHostRestaurant() => new Restaurant { CompanyName = "Acme" };
        }

        [Fact]
        public void StartsRoutesLogReportsToSentryAndStops()
        {
            var host = new Host();
            PluginContext.Log = host;
            PluginContext.Operations = host;
            var events = new List<SentryEvent>();
            var plugin = new EntryPoint();
            // Added once the plug-in has started and initialised the SDK; the processor records
            // each event and then returns null, which drops it so nothing is sent.
            SentrySdk.ConfigureScope(scope => scope.AddEventProcessor(e => { events.Add(e); return null; }));

            // The start banner comes at Warn level and is the last start-up line; clearing
            // afterwards leaves only later lines for the exact comparison.
            Assert.Equal("Warn Start project:\"iiko-sailplay\", version:\"10.12.28\", env:\"dev\"", host.Lines.Last());
            host.Lines.Clear();
            Log.Error(new InvalidOperationException("boom"), "failed");
            Log.Error("plain");
            Log.Information("info");
            Log.Warning("warn");
            plugin.Dispose();

            // Each Serilog event reaches the host log in order at its own level, and Dispose adds
            // SailPlay's stop line before the plug-in's own final line.
            Assert.Equal(new[] { "Error failed (boom)", "Error plain", "Info info", "Warn warn", "Info SailPlay stopped",
                "Info Plugin stopped." }, host.Lines);
            // Information sits below the event level, so only three events are captured; their
            // levels come from the sink's one-step shift, Error 4 to 3 and Warning 3 to 2.
            Assert.Equal(new[] { ("failed", SentryLevel.Error), ("plain", SentryLevel.Error), ("warn", SentryLevel.Warning) },
                events.Select(e => (e.Message.Message, e.Level.Value)));
            // The uncaptured info line travels on the next event, the warning, as a breadcrumb.
            Assert.Contains(events[2].Breadcrumbs, b => b.Message == "info");
            Assert.Equal("boom", events[0].Exception.Message);
            // Every event carries tags taken from the host's terminal, terminals group and
            // restaurant at start.
            Assert.All(events, e => Assert.Equal(("Till 1", "Hall", "Acme"),
                (e.Tags["TerminalName"], e.Tags["TerminalsGroupName"], e.Tags["CompanyName"])));
        }

        [Fact]
        public void StartWithoutHostOperationsWritesTheErrorToTheIikoLog()
        {
            var host = new Host();
            PluginContext.Log = host;
            PluginContext.Operations = null;

            new EntryPoint();

            // Without Operations the start fails, and that failure must appear as exactly one
            // Error line in the host log.
            Assert.StartsWith("Error ", Assert.Single(host.Lines));
        }
    }
}
