/*
 * Main makes static OSInfo calls for the operating system lines, then reads usage, processor
 * counts and clock speeds from one CPUInfo.Instance object, with one console line per group.
 */
using System;
using RequirementsInstallation;

namespace RequirementsInstallation.Example
{
    // Prints what the prerequisite checks report on this machine.
    internal static class Program
    {
        private static void Main()
        {
            Console.WriteLine($"OS: {OSInfo.GetOSInfo()}");
            Console.WriteLine($"Supported OS: {OSInfo.IsSupportedOS()}");
            // The bit count and the separate x64 check share one line, so any mismatch between
            // them is easy to see.
            Console.WriteLine($"Architecture: {OSInfo.GetOSArchitecture()}-bit (x64: {OSInfo.IsX64()})");
            Console.WriteLine($"Product type: {OSInfo.GetOSProductType()}");
            CPUInfo cpu = CPUInfo.Instance;
            Console.WriteLine($"CPU usage: {cpu.CurrentCpuUsage}%");
            Console.WriteLine($"Processors: {cpu.PhysicalNumberProc} physical, {cpu.LogicalNumberProc} logical, {cpu.NumberOfCores} cores");
            Console.WriteLine($"CPU: {cpu.Description} / {cpu.Manufacturer}, clock {cpu.CurrentClockSpeed} of {cpu.MaxClockSpeed} MHz");
        }
    }
}
