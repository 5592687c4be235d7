/*
 * Checks OSInfo and CPUInfo on a machine where the OS version call fails and WMI returns no
 * processor entries. OSInfo then reports version 0.0, product type 0 and an unsupported OS, while
 * the architecture still follows IsX64. CPUInfo takes its logical count from
 * Environment.ProcessorCount and leaves the WMI values at null or zero.
 */
using System;
using RequirementsInstallation;
using Xunit;

namespace RequirementsInstallation.Tests
{
    public class RequirementsTests
    {
        [Fact]
        public void OSInfo_ReportsFailedVersionCallAsUnsupportedOldWindows()
        {
            // GetVersionEx fails here (kernel32 stand-in): the fields stay zero.
            Assert.False(OSInfo.IsSupportedOS());
            Assert.Equal(0, OSInfo.GetOSProductType());
            // The architecture does not depend on the failed version call: it is 64 when IsX64 is
            // true and 32 otherwise.
            Assert.Equal(OSInfo.IsX64() ? 64 : 32, OSInfo.GetOSArchitecture());
            // On a 64-bit process the expected text is "Windows 0.0 64-bit".
            Assert.Equal($"Windows 0.0 {(OSInfo.IsX64() ? "64" : "32")}-bit", OSInfo.GetOSInfo());
        }

        [Fact]
        public void CPUInfo_CountsComeFromTheSystemAndWmiValuesStayEmpty()
        {
            CPUInfo cpu = CPUInfo.Instance;
            Assert.Equal(0, cpu.PhysicalNumberProc); // no WMI here: no processor entries
            Assert.Equal(Environment.ProcessorCount, cpu.LogicalNumberProc);
            Assert.Null(cpu.Description);
            Assert.Equal(0u, cpu.MaxClockSpeed);
            // The upper bound grows with the processor count; with 8 logical processors any value
            // from 0 to 800 passes.
            Assert.InRange(cpu.CurrentCpuUsage, 0f, 100f * Environment.ProcessorCount);
        }
    }
}
