using System;

namespace DialogLib
{
    /// <summary>
    /// Hidden-string accessor (Resource.strwNNN), with only the members called. It holds no strings
    /// and decodes nothing: each member throws.
    /// </summary>
    internal static class Resource
    {
        /// <summary>
        /// Every read throws; the index is echoed in the message, e.g. reading strw332 reports
        /// "Resource.strw332".
        /// </summary>
        internal static string strw332 { get { throw Hidden(332); } }
        internal static string strw358 { get { throw Hidden(358); } }
        internal static string strw365 { get { throw Hidden(365); } }
        internal static string strw401 { get { throw Hidden(401); } }
        internal static string strw423 { get { throw Hidden(423); } }
        internal static string strw432 { get { throw Hidden(432); } }
        internal static string strw591 { get { throw Hidden(591); } }
        internal static string strw592 { get { throw Hidden(592); } }
        internal static string strw593 { get { throw Hidden(593); } }
        internal static string strw777 { get { throw Hidden(777); } }
        internal static string strw843 { get { throw Hidden(843); } }
        internal static string strw872 { get { throw Hidden(872); } }
        internal static string strw873 { get { throw Hidden(873); } }
        internal static string strw891 { get { throw Hidden(891); } }
        internal static string strw893 { get { throw Hidden(893); } }
        internal static string strw906 { get { throw Hidden(906); } }

        /// <summary>
        /// Every accessor throws through here, so any read of a Resource string fails at runtime.
        /// </summary>
        private static NotSupportedException Hidden(int index)
        {
            return new NotSupportedException("hidden string Resource.strw" + index + " is not available");
        }
    }
}
