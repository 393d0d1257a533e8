using System;
using System.IO;

namespace A
{
    /// <summary>
    /// Reads the hidden string and assembly pools (FD, TD). The first commit lacks it and its pools;
    /// it is declared here with the one member called and decodes nothing.
    /// </summary>
    class RD
    {
        internal static byte[] ToByteArray(int offset, Stream stream)
        {
            throw new NotSupportedException("hidden resource pool (RD.ToByteArray, offset " + offset + ") is not in the first commit");
        }
    }
}
