namespace lib
{
    /// <summary>
    /// The help keyword of the transformer dialog; its text is taken from its name.
    /// </summary>
    internal static class languageInfo
    {
        internal const string InductorNotSupported = "Inductor not supported";
    }
}
