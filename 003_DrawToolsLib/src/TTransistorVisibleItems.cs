namespace DrawToolsLib
{
    /// <summary>
    /// Visibility ids of the transistor outline (OutlineStore.Transistor).
    /// </summary>
    public enum TTransistorVisibleItems
    {
        showCircle = 1
    }
}
