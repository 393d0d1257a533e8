using System;

namespace Resources
{
    /// <summary>
    /// Hidden-string accessor (Resources.StringDecoder.DecodeString(N)), with only the member called.
    /// It holds no strings and decodes nothing: it throws.
    /// </summary>
    internal static class StringDecoder
    {
        internal static string DecodeString(int index)
        {
            throw new NotSupportedException("hidden string Resources.StringDecoder.DecodeString(" + index + ") is not available");
        }
    }
}
