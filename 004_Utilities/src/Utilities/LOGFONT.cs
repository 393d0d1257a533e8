using System;
using System.Windows;
using System.Windows.Media;

namespace Utilities
{
/// <summary>
/// A font as documents store it: the fields of a Windows LOGFONT plus a WPF stretch. lfHeight is
/// the character height in pixels (1/96 inch), negative as Windows writes it, and FontSize is that
/// height as a WPF size. An lfWeight of 0 reads as the normal weight; a nonzero lfItalic is italic.
/// Escapement, orientation and the other Windows fields are kept and saved but not drawn.
/// </summary>
public class LOGFONT
{
    public   int    lfHeight;
    internal int    lfWidth;
    public   int    lfEscapement;
    public   int    lfOrientation;
    public   int    lfWeight;
    internal byte   lfItalic;
    internal byte   lfUnderline;
    internal byte   lfStrikeOut;
    internal byte   lfCharSet;
    internal byte   lfOutPrecision;
    internal byte   lfClipPrecision;
    internal byte   lfQuality;
    internal byte   lfPitchAndFamily;
    internal string faceName;
    FontStretch     fontStretch;

    public LOGFONT (LOGFONT f)
      : this (f.lfHeight, f.lfWidth, f.lfEscapement, f.lfOrientation, f.lfWeight, f.lfItalic, f.lfUnderline,
              f.lfStrikeOut, f.lfCharSet, f.lfOutPrecision, f.lfClipPrecision, f.lfQuality, f.lfPitchAndFamily,
              f.faceName, f.fontStretch)
    {
    }

    public LOGFONT (int lfHeight, int lfWidth, int lfEscapement, int lfOrientation, int lfWeight,
                    byte lfItalic, byte lfUnderline, byte lfStrikeOut, byte lfCharSet, byte lfOutPrecision,
                    byte lfClipPrecision, byte lfQuality, byte lfPitchAndFamily, string faceName,
                    FontStretch fontStretch)
    {
        this.lfHeight         = lfHeight;
        this.lfWidth          = lfWidth;
        this.lfEscapement     = lfEscapement;
        this.lfOrientation    = lfOrientation;
        this.lfWeight         = lfWeight;
        this.lfItalic         = lfItalic;
        this.lfUnderline      = lfUnderline;
        this.lfStrikeOut      = lfStrikeOut;
        this.lfCharSet        = lfCharSet;
        this.lfOutPrecision   = lfOutPrecision;
        this.lfClipPrecision  = lfClipPrecision;
        this.lfQuality        = lfQuality;
        this.lfPitchAndFamily = lfPitchAndFamily;
        this.faceName         = faceName;
        this.fontStretch      = fontStretch;
    }

    public FontFamily FontFamily
    {
        get { return new FontFamily (faceName); }
        set { faceName = value.Source; }
    }

    public FontStyle FontStyle
    {
        get { return lfItalic != 0 ? FontStyles.Italic : FontStyles.Normal; }
        set { lfItalic = (byte) (value == FontStyles.Normal ? 0 : 1); }
    }

    public FontWeight FontWeight
    {
        get { return lfWeight == 0 ? FontWeights.Normal : FontWeight.FromOpenTypeWeight (lfWeight); }
        set { lfWeight = value.ToOpenTypeWeight (); }
    }

    public FontStretch FontStretch
    {
        get { return fontStretch; }
        set { fontStretch = value; }
    }

    public double FontSize
    {
        get { return Math.Abs (lfHeight); }
        set { lfHeight = -(int) Math.Round (value); }
    }

    public Typeface MakeTypeface ()
    {
        return new Typeface (FontFamily, FontStyle, FontWeight, FontStretch);
    }
}
}
