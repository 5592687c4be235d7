using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml.Linq;
using RENNOTIA.Framework.DAL;

namespace SnappMarket.Tests
{
    /// <summary>What the SnappMarket test projects share: the wait before an order save, test data through the host's loader, and free ports for the servers they start.</summary>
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

        /// <summary>Replaces the rows of the tables the elements name, and sets the settings they hold (test data through the host's loader).</summary>
        public static void Seed(params XElement[] rows)
        {
            var file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seed.xml");
            new XDocument(new XElement("MasterData", rows)).Save(file);
            MasterData.Load(file);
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
