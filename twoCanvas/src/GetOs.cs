/*
 * Turns Environment.OSVersion into a Windows release name. The platform ID first separates the NT
 * family from the Windows 9x family. The release is then picked from the major, minor and build
 * numbers. Any combination not matched returns an empty string.
 */
using System;

namespace twoCanvas
{
    class GetOs
    {
        public string getOs()
        {
            OperatingSystem osInfo = Environment.OSVersion;
            String osStr = String.Empty;

            switch (osInfo.Platform)
            {
                case PlatformID.Win32NT:
                    // Only major versions 3, 4 and 5 are named; any other major version leaves the
                    // result empty.
                    switch (osInfo.Version.Major)
                    {
                        case 5:
                            // Major 5 with minor 0 is Windows 2000; any other minor, for example
                            // 5.1, is reported as Windows XP.
                            if (osInfo.Version.Minor == 0)
                                osStr = "Windows 2000";
                            else
                                osStr = "Windows XP";
                            break;
                        case 3:
                            osStr = "Windows NT 3.51";
                            break;
                        case 4:
                            osStr = "Windows NT 4.0";
                            break;
                    }
                    break;
                case PlatformID.Win32Windows:
                    // The 9x releases differ only by minor version: 0, 10 or 90.
                    switch (osInfo.Version.Minor)
                    {
                        case 0:
                            osStr = "Windows 95";
                            break;
                        case 10:
                            int build = osInfo.Version.Build;
                            // Build 2222 marks Second Edition; any other build with minor 10 is
                            // plain Windows 98.
                            if (build == 2222)
                                osStr = "Windows 98 Second Edition";
                            else
                                osStr = "Windows 98";
                            break;
                        case 90:
                            osStr = "Windows Me";
                            break;
                    }
                    break;
            }
            return osStr;
        }
    }
}
