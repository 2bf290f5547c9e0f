// Stand-in for Awesome.Iiko.ViewSession, which no registry serves. In iikoFront it runs the plug-in's
// WPF views on a thread of their own; WPF is not rebuilt, so here that thread only waits for Shutdown.
using System.Threading;

namespace Awesome.Iiko.ViewSession
{
    public static class ViewSession
    {
        private static readonly ManualResetEvent stopping = new ManualResetEvent(false);
        private static Thread thread;

        public static void Initialize()
        {
            stopping.Reset();
            thread = new Thread(() => stopping.WaitOne()) { IsBackground = true };
            thread.Start();
        }

        public static void Shutdown()
        {
            stopping.Set();
            thread?.Join();
        }
    }
}
