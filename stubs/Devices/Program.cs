// Stand-in for the devices the program talks to over its serial port (acquisition units, memory
// modules and their bootloaders). Usage: TalrafenDevices.exe <unit> <COMn> [<unit> <COMn> ...]
// Each unit gets a pseudo terminal linked as COMn in the current directory; runs until killed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace TalrafenDevices
{
    public static class Program
    {
        /// <summary>
        /// The units this stand-in can be, by the name given on the command line.
        /// </summary>
        public static deviceStandIn Create(string unit)
        {
            switch (unit.ToLowerInvariant())
            {
                case "rec1": return new recorderUnit(1);
                case "rec2": return new recorderUnit(2);
                case "rec3": return new recorderUnit(3);
                case "d3x1": return new d3xUnit(d3xUnit.MODEL_GEN1);
                case "d3x2": return new d3xUnit(d3xUnit.MODEL_D3X);
                case "d3x2plus": return new d3xUnit(d3xUnit.MODEL_D3X_PLUS);
                case "d3x3": return new d3x3Unit();
                case "d3xt": return new d3xtUnit();
                default:
                    throw new ArgumentException("Unknown unit: " + unit);
            }
        }

        public static int Main(string[] args)
        {
            if (args.Length == 0 || args.Length % 2 != 0)
            {
                Console.Error.WriteLine("Usage: TalrafenDevices.exe <unit> <COMn> [<unit> <COMn> ...]");
                return 2;
            }
            bool stop = false;
            List<Thread> threads = new List<Thread>();
            for (int i = 0; i < args.Length; i += 2)
            {
                deviceStandIn unit = Create(args[i]);
                pseudoTerminal port = new pseudoTerminal(Directory.GetCurrentDirectory(), args[i + 1], unit.DeviceName);
                Console.WriteLine(args[i + 1] + " -> " + port.SlavePath + ": " + unit.DeviceName + " (" + args[i] + ")");
                Thread thread = new Thread(() => unit.Serve(port, () => stop));
                thread.IsBackground = true;
                thread.Start();
                threads.Add(thread);
            }
            foreach (Thread thread in threads)
            {
                thread.Join();
            }
            return 0;
        }
    }
}
