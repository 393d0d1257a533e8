using System;

namespace DrawToolsLib
{
    /// <summary>
    /// The platform the program runs on; file names are compared without case on Windows.
    /// </summary>
    public static class ctOS
    {
        public enum TPlatformEnum
        {
            Windows, Unix, MacOSX
        }

        public static TPlatformEnum platformEnum
        {
            get
            {
                if (OperatingSystem.IsWindows()) return TPlatformEnum.Windows;
                if (OperatingSystem.IsMacOS()) return TPlatformEnum.MacOSX;
                return TPlatformEnum.Unix;
            }
        }
    }
}
