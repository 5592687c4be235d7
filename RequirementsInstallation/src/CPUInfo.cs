/*
 * Gathers processor details for the local machine through one shared instance, which is built when
 * the class is first used. Construction sets up the total "% Processor Time" counter and reads
 * clock speeds, description, manufacturer and core count from the WMI Win32_Processor query into
 * properties. The logical count is re-read from Environment.ProcessorCount on each request. The
 * physical count is fixed at the number of WMI entries seen during construction. Any failure
 * during construction is discarded, so unset values keep their defaults of zero or null.
 */
using System;
using System.Diagnostics;
using System.Management;

namespace RequirementsInstallation
{
    public class CPUInfo
    {
        protected PerformanceCounter cpuCounter;
        int logicalNum = 0;
        int physicalNum = 0;
        private static object lockObj = new object();
        /// <summary>
        /// The only instance, since the constructor is private; it is created once, when the class
        /// is first used.
        /// </summary>
        public static CPUInfo Instance = new CPUInfo();

        private CPUInfo()
        {
            lock (lockObj)
            {
                // If setting up the counter or running the query throws, the exception is
                // swallowed, leaving physicalNum at the count reached so far and any later
                // properties unset.
                try
                {
                    cpuCounter = new PerformanceCounter();
                    cpuCounter.CategoryName = "Processor";
                    cpuCounter.CounterName = "% Processor Time";
                    cpuCounter.InstanceName = "_Total";

                    ObjectQuery objectQuery = new ObjectQuery("SELECT * FROM Win32_Processor");
                    ManagementObjectSearcher managementObjectSearcher = new ManagementObjectSearcher(objectQuery);
                    foreach (ManagementObject managementObject in managementObjectSearcher.Get())
                    {
                        // Each entry is one physical processor, so the entries are counted. With
                        // several entries, each pass overwrites the other values, so the last
                        // entry returned wins.
                        physicalNum++;
                        // A missing or differently typed WMI value makes these casts throw, which
                        // exits the loop through the catch below.
                        CurrentClockSpeed = (UInt32)managementObject["CurrentClockSpeed"];
                        Description = (string)managementObject["Description"];
                        Manufacturer = (string)managementObject["Manufacturer"];
                        MaxClockSpeed = (UInt32)managementObject["MaxClockSpeed"];
                        NumberOfCores = (UInt32)managementObject["NumberOfCores"];
                    }
                }
                catch (Exception) { }
            }
        }

        public float CurrentCpuUsage
        {
            get
            {
                // A rate counter like this one needs two samples, so the first call normally
                // returns 0; a thrown exception also yields 0, so 0 does not prove the CPU is
                // idle.
                try { return cpuCounter.NextValue(); }
                catch (Exception) { return 0; }
            }
        }

        public int PhysicalNumberProc
        {
            get
            {
                try
                {
                    // This refreshes only logicalNum, so physicalNum stays at the value counted
                    // during construction.
                    this.GetCPUCount();
                    return physicalNum;
                }
                catch (Exception e) { throw e; }
            }
        }

        public int LogicalNumberProc
        {
            get
            {
                try
                {
                    this.GetCPUCount();
                    return logicalNum;
                }
                catch (Exception e) { throw e; }
            }
        }

        public string Description
        {
            get;
            set;
        }

        public UInt32 CurrentClockSpeed
        {
            get;
            set;
        }

        public string Manufacturer
        {
            get;
            set;
        }

        public UInt32 MaxClockSpeed
        {
            get;
            set;
        }

        public UInt32 NumberOfCores
        {
            get;
            set;
        }

        private void GetCPUCount()
        {
            // This counts the logical processors, or hardware threads, available to the process,
            // not physical sockets or cores.
            this.logicalNum = Environment.ProcessorCount;
        }
    }
}
