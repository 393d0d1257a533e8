using System;
using System.IO;

namespace A
{
    /// <summary>
    /// Reads the hidden string and assembly pools (FD, TD). Declared with the one member called;
    /// it holds no pool and decodes nothing: it throws.
    /// </summary>
    class RD
    {
        internal static byte[] ToByteArray(int offset, Stream stream)
        {
            throw new NotSupportedException("hidden resource pool RD.ToByteArray, offset " + offset + ", is not available");
        }
    }
}
