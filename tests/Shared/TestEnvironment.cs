using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SnappMarket.Tests
{
    /// <summary>What the SnappMarket test projects share: the wait before an order save, and free ports for the servers they start.</summary>
    internal static class TestEnvironment
    {
        /// <summary>
        /// The order DAO's Save runs the lock check (which ends the process here) when the minute is a multiple of 5 and
        /// the second of 3: a test that saves orders starts only when the next 40 seconds are outside that window.
        /// </summary>
        public static void WaitOutsideLockCheck()
        {
            while (Enumerable.Range(0, 41).Any(s => DateTime.Now.AddSeconds(s).Minute % 5 == 0))
                Thread.Sleep(500);
        }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
