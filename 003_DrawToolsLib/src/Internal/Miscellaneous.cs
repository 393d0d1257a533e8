/*
 * Holds internal helpers: a plain numbered kind enum and a result struct that carries a validity
 * flag, a code and a double value.
 */
namespace DrawToolsLib.Internal
{
    internal enum InternalKind : int
    {
        Kind0 = 0,
        Kind1 = 1,
        Kind2 = 2,
        Kind3 = 3,
        Kind4 = 4,
        Kind5 = 5,
        Kind6 = 6,
        Kind7 = 7,
        Kind8 = 8,
        Kind9 = 9,
    }

    internal struct ValueResult
    {
        public bool IsValid;
        public int Code;
        public double Value;
    }
}
