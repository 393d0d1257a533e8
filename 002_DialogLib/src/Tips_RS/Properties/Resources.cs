using System;

namespace Tips_RS.Properties
{
    /// <summary>
    /// Hidden-string accessor (Tips_RS.Properties.Resources.hNNNN). The first commit lacks it and its
    /// strings; it is declared with only the members called, holds no strings and decodes nothing.
    /// </summary>
    internal static class Resources
    {
        internal static string h1071 { get { throw Hidden(1071); } }
        internal static string h2748 { get { throw Hidden(2748); } }
        internal static string h3689 { get { throw Hidden(3689); } }
        internal static string h3693 { get { throw Hidden(3693); } }

        private static NotSupportedException Hidden(int index)
        {
            return new NotSupportedException("hidden string (Tips_RS.Properties.Resources.h" + index + ") is not in the first commit");
        }
    }
}
