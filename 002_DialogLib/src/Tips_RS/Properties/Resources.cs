using System;

namespace Tips_RS.Properties
{
    /// <summary>
    /// Hidden-string accessor (Tips_RS.Properties.Resources.hNNNN), with only the members called.
    /// It holds no strings and decodes nothing: each member throws.
    /// </summary>
    internal static class Resources
    {
        internal static string h1071 { get { throw Hidden(1071); } }
        internal static string h2748 { get { throw Hidden(2748); } }
        internal static string h3689 { get { throw Hidden(3689); } }
        internal static string h3693 { get { throw Hidden(3693); } }
        internal static string h3730 { get { throw Hidden(3730); } }
        internal static string h3799 { get { throw Hidden(3799); } }

        private static NotSupportedException Hidden(int index)
        {
            return new NotSupportedException("hidden string Tips_RS.Properties.Resources.h" + index + " is not available");
        }
    }
}
