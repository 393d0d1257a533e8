namespace DrawToolsLib
{
    public static class CTGlobal
    {
        /// <summary>
        /// Ends the object part of a tab page title, e.g. "Graph 7 - ".
        /// </summary>
        public const string tabPageStringSeparator = " - ";
    }
}
