using System;

namespace Resources
{
    /// <summary>
    /// Hidden-string accessor (Resources.StringDecoder.DecodeString(N)). The first commit lacks it and
    /// its pool; it is declared with only the member called, holds no strings and decodes nothing.
    /// </summary>
    internal static class StringDecoder
    {
        internal static string DecodeString(int index)
        {
            throw new NotSupportedException("hidden string (Resources.StringDecoder.DecodeString(" + index + ")) is not in the first commit");
        }
    }
}
