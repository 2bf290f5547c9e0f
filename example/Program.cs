// Does iikoFront's part, and no more: hands the plug-in a log and this machine as its host, creates it, disposes it on Enter.
using System;
using Resto.Front.Api;

namespace Example
{
    /// <summary>
    /// Writes every log level to the console and reports this machine's name as the host terminal,
    /// terminal group and restaurant.
    /// </summary>
    internal sealed class Host : ILog, IOperationService
    {
        public void Info(string message) => Console.WriteLine("INFO  " + message);
        public void Warn(string message) => Console.WriteLine("WARN  " + message);
        public void Error(string message) => Console.WriteLine("ERROR " + message);
        public void Error(string message, Exception exception) => Console.WriteLine("ERROR " + message + " " + exception);

        public Terminal GetHostTerminal() => new Terminal { Name = Environment.MachineName };
        public TerminalsGroup GetHostTerminalsGroup() => new TerminalsGroup { Name = Environment.MachineName };
        public Restaurant GetHostRestaurant() => new Restaurant { Name = Environment.MachineName };
    }

    internal static class Program
    {
        private static void Main()
        {
            var host = new Host();
            // Both must be set before EntryPoint is built, since its constructor logs through Log
            // and reads the host from Operations.
            PluginContext.Log = host;
            PluginContext.Operations = host;
            using (new Plugin.EntryPoint())
                Console.ReadLine();
        }
    }
}
