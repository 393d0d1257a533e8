/*
 * Packs a colour into one uint in COLORREF byte order, with red in the lowest byte, then green and
 * blue, and alpha in the highest byte. Each channel property masks out its own byte and adds the
 * shifted new value. Input and Output read and write the packed value on the ct stream types. An
 * optional 'A' prefix carries alpha, so a fully opaque colour is written as a bare number and read
 * back with alpha 0xFF.
 */
using System.Windows.Media;
using System.Windows;

namespace Utilities
{
    public class COLORREF_T
    {
        public const byte minRed = 0;
        public const byte minGreen = 0;
        public const byte minBlue = 0;
        public const byte minAlpha = 0;

        public const byte maxRed = 255;
        public const byte maxGreen = 255;
        public const byte maxBlue = 255;
        public const byte maxAlpha = 255;


        private const char stl_alpha_indicator = 'A';
        uint colorRef;

        public COLORREF_T()
        {
            ColorRef = 0;
        }

        public COLORREF_T(System.Windows.Media.Color col)
        {
            // For example, R=0x10, G=0x20, B=0x30, A=0xFF gives 0xFF302010.
            uint cr = (uint)(col.R + (col.G << 8)) + ((uint)col.B << 16) + ((uint)col.A << 24);
            ColorRef = cr;
        }

        public COLORREF_T(uint cr)
        {
            ColorRef = cr;
        }

        public uint ColorRef
        {
            get
            {
                return colorRef;
            }

            set
            {
                colorRef = value;
            }
        }

        public byte Red
        {
            get
            {
                return (byte)(ColorRef & 0xFF);
            }

            set
            {
                // The mask zeroes the target byte, so adding the new value acts like a bitwise OR
                // and cannot carry into the neighbouring channel. The other channel setters work
                // the same way.
                uint r = ColorRef & 0xFFFFFF00;
                colorRef = r + value;
            }
        }

        public byte Green
        {
            get
            {
                return (byte)((ColorRef & 0x0000FF00) >> 8);
            }

            set
            {
                uint r = ColorRef & 0xFFFF00FF;
                colorRef = r + ((uint)value << 8);
            }
        }

        public byte Blue
        {
            get
            {
                return (byte)((ColorRef & 0x00FF0000) >> 16);
            }

            set
            {
                uint r = ColorRef & 0xFF00FFFF;
                colorRef = r + ((uint)value << 16);
            }
        }

        public byte Alpha
        {
            get
            {
                return (byte)((ColorRef & 0xFF000000) >> 24);
            }

            set
            {
                uint r = ColorRef & 0x00FFFFFF;
                colorRef = r + ((uint)value << 24);
            }
        }

        public Color ColorValue
        {
            get
            {
                // Reorders the packed bytes into the ARGB argument order that Color.FromArgb
                // expects.
                return Color.FromArgb(Alpha, Red, Green, Blue);
            }
        }

        /// <summary>
        /// With no leading 'A', alpha defaults to 0xFF. With the 'A' form, the indicator char and
        /// an alpha byte come before the packed value. Either way, the alpha byte of the number
        /// that was read is overwritten by a.
        /// </summary>
        public void Input(ref ctistream iStream)
        {
            byte a = 0xFF;
            char indicator;
            iStream.Peek(out indicator);
            if (indicator == COLORREF_T.stl_alpha_indicator)
            {
                iStream.Input(out indicator);
                iStream.Input(out a);
            }
            uint cr;
            iStream.Input(out cr);
            COLORREF_T c = new COLORREF_T(cr);
            c.Alpha = a;
            ColorRef = c.ColorRef;
        }

        /// <summary>
        /// Alpha is cleared in the copy before writing, so the number written holds only RGB. An
        /// opaque colour is written as that number alone. Any other alpha is written as 'A' with no
        /// space after it, then alpha, then the number, which matches what Input expects.
        /// </summary>
        public void Output(ref ctostream oStream)
        {
            byte a = Alpha;

            COLORREF_T c = new COLORREF_T(ColorRef);
            c.Alpha = 0;

            if (a == 0xff)
                oStream.Output(c.ColorRef);
            else
            {
                oStream.OutputWithNoSpace(stl_alpha_indicator);
                oStream.Output(a);
                oStream.Output(c.ColorRef);
            }
        }
    }


}
