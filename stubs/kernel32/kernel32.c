/* Stand-in for Windows' kernel32!GetVersionEx, which does not exist on this system.
   It reports the call as failed, as on a system that is not Windows; Mono loads it
   through the dllmap in RequirementsInstallation.dll.config. */
int GetVersionEx(void *versionInfo)
{
    (void)versionInfo;
    return 0;
}
