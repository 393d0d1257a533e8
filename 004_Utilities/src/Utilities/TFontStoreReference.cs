using System.Windows.Media;

namespace Utilities
{
/// <summary>
/// One font of a store, by index. Copies share the store, so every object of a document reads the
/// fonts its base object loads. Only the index is saved; the store is saved once, by its owner.
/// PointSize is the font's pixel height in points (72 per 96 pixels), rounded.
/// </summary>
public class TFontStoreReference
{
    int        fontStoreIndex;
    TFontStore fontStore;

    /// <summary>
    /// A copy of null (a label made before it has a font) names no store, so IsValid is false.
    /// </summary>
    public TFontStoreReference (TFontStoreReference r)
    {
        if (r != null)
        {
            fontStoreIndex = r.fontStoreIndex;
            fontStore      = r.fontStore;
        }
    }

    public TFontStoreReference (int index, TFontStore store)
    {
        fontStoreIndex = index;
        fontStore      = store;
    }

    public int FontStoreIndex
    {
        get { return fontStoreIndex; }
        set { fontStoreIndex = value; }
    }

    public TFontStore FontStore
    {
        get { return fontStore; }
        set { fontStore = value; }
    }

    public bool IsValid ()
    {
        return fontStore != null && fontStoreIndex >= 0 && fontStoreIndex < fontStore.Count;
    }

    public int PointSize
    {
        get { return (int) (fontStore.ValueOfLOGFONT (fontStoreIndex).FontSize * 72.0 / 96.0 + 0.5); }
    }

    /// <summary>
    /// Points this reference at a copy of its font in the new size, leaving the font that other
    /// objects share unchanged.
    /// </summary>
    public void SetPointSize (int pointSize)
    {
        LOGFONT f = new LOGFONT (fontStore.ValueOfLOGFONT (fontStoreIndex));
        f.FontSize = pointSize * 96.0 / 72.0;
        fontStoreIndex = fontStore.AddLOGFONT (f);
    }

    public Typeface FontTypeface
    {
        get { return fontStore.ValueOfLOGFONT (fontStoreIndex).MakeTypeface (); }
    }

    /// <summary>
    /// Moves this reference to newFontStore, adding its font there, so the font goes with it.
    /// </summary>
    public void ReplaceFontStore (TFontStore newFontStore)
    {
        if (IsValid ())
            fontStoreIndex = newFontStore.AddLOGFONT (fontStore.ValueOfLOGFONT (fontStoreIndex));
        fontStore = newFontStore;
    }

    public void Output (ref ctostream oStream)
    {
        oStream.Output (fontStoreIndex);
    }

    public void Input (ref ctistream iStream)
    {
        iStream.Input (out fontStoreIndex);
    }
}
}
