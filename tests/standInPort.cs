using System;
using System.IO;
using System.Threading;
using TalrafenDevices;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Talrafen.Tests
{
    /// <summary>
    /// Serves a device stand-in on COMn in the test's working directory for the life of a test.
    /// </summary>
    public sealed class standInPort : IDisposable
    {
        private readonly pseudoTerminal port;
        private readonly Thread thread;
        private volatile bool stop;

        public standInPort(deviceStandIn unit, int comPortNumber)
        {
            port = new pseudoTerminal(Directory.GetCurrentDirectory(), "COM" + comPortNumber, unit.DeviceName);
            thread = new Thread(() => unit.Serve(port, () => stop));
            thread.IsBackground = true;
            thread.Start();
        }

        public void Dispose()
        {
            stop = true;
            thread.Join();
            port.Dispose();
        }
    }
}
