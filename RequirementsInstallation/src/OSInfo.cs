/*
 * Reports the Windows version, edition and bitness. A private helper fills the native
 * OSVERSIONINFOEX structure through kernel32 GetVersionEx, and the public methods read the major
 * version and product type from it. Bitness comes from the PROCESSOR_ARCHITECTURE environment
 * variable instead. Nothing is cached, so each call queries again.
 */
using System;
using System.Runtime.InteropServices;

namespace RequirementsInstallation
{
    public static class OSInfo
    {
        private const byte VER_NT_WORKSTATION = 1;
        private const byte VER_NT_SERVER = 3;

        /// <summary>
        /// The field order and sizes follow the native structure, and sequential layout keeps the
        /// marshaller copying them in that order; szCSDVersion is an inline buffer of 128
        /// characters.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct OSVERSIONINFOEX
        {
            public int dwOSVersionInfoSize;
            public int dwMajorVersion;
            public int dwMinorVersion;
            public int dwBuildNumber;
            public int dwPlatformId;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string szCSDVersion;
            public short wServicePackMajor;
            public short wServicePackMinor;
            public short wSuiteMask;
            public byte wProductType;
            public byte wReserved;
        }

        [DllImport("kernel32.dll")]
        private static extern bool GetVersionEx(ref OSVERSIONINFOEX osVersionInfo);

        private static OSVERSIONINFOEX GetVersionInfoEx()
        {
            OSVERSIONINFOEX ver = new OSVERSIONINFOEX();
            // The native call reads this size to know which structure it was given. The call's
            // result is not checked, so on failure the fields stay zero.
            ver.dwOSVersionInfoSize = Marshal.SizeOf(typeof(OSVERSIONINFOEX));
            GetVersionEx(ref ver);
            return ver;
        }

        public static int GetOSProductType()
        {
            var ver = GetVersionInfoEx();
            return ver.wProductType;
        }

        public static bool IsX64()
        {
            string arch = Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE");
            // Only the first three characters are compared, ignoring case: "AMD64" or "ARM64"
            // gives true, "x86" gives false, and an unset variable gives false.
            return !string.IsNullOrEmpty(arch) && string.Compare(arch, 0, "x86", 0, 3,
                StringComparison.OrdinalIgnoreCase) != 0;
        }

        public static bool IsSupportedOS()
        {
            var ver = GetVersionInfoEx();
            // A product type that is neither value, such as a domain controller, makes the OS
            // unsupported even on version 10.
            var isWorkstation = ver.wProductType == VER_NT_WORKSTATION;
            var isServer = ver.wProductType == VER_NT_SERVER;

            // Windows 10 or later, workstation or server editions
            return (ver.dwMajorVersion >= 10) && (isWorkstation || isServer);
        }

        public static string GetOSInfo()
        {
            var ver = GetVersionInfoEx();

            // For example, major 10 with product type 1 gives "Windows 10/11", major 10 with type
            // 3 gives "Windows Server 2019+", and major 6, minor 1 gives "Windows 6.1", which then
            // becomes e.g. "Windows 10/11 64-bit".
            string osName = ver.dwMajorVersion >= 10
                ? (ver.wProductType == VER_NT_WORKSTATION ? "Windows 10/11" : "Windows Server 2019+")
                : $"Windows {ver.dwMajorVersion}.{ver.dwMinorVersion}";

            return $"{osName} {(IsX64() ? "64" : "32")}-bit";
        }

        public static int GetOSArchitecture()
        {
            return IsX64() ? 64 : 32;
        }
    }
}
