/*
 * Loads a string pool once, in the static constructor, from an embedded resource whose name is
 * stored as Base64 text and decoded to UTF-8, running it through ResourceStreamReader.
 * ReadPooledString then returns strings from that pool by byte offset.
 */
using System;
using System.ComponentModel.Design;
using System.Resources;



namespace LicenseMessages {
    using System.Reflection;

    internal class StringTable {
        internal static readonly byte[] stringData;

        static StringTable() {
            if (stringData == null) {
                string s = "Q2lyY3VpdFNob3Ak";
                byte[] b = System.Convert.FromBase64String(s);
                s = System.Text.Encoding.UTF8.GetString(b, 0, b.Length);
                System.IO.Stream stremBlob = Assembly.GetExecutingAssembly().
                    GetManifestResourceStream(s);
                stringData = ResourceStreamReader.ReadResource(0, stremBlob);
            }
        }

        public StringTable() {
        }

        /// <summary>
        /// A length prefix at offset gives the string's size in bytes: high bit clear means one
        /// byte (0 to 127), 10 in the top bits means two bytes and 14 bits, 11 means four bytes and
        /// 30 bits. For 0x81 0x02, idx = (0x01 &lt;&lt; 8) | 0x02 = 258 bytes, read as 129 UTF-16
        /// characters.
        /// </summary>
        internal static string ReadPooledString(int offset) {
            int idx = 0;
            if ((stringData[offset] & 0x80) == 0x00) {
                idx = stringData[offset];
                offset++;
            } else if((stringData[offset] & 0x40) == 0x00) {
                idx = (stringData[offset] & ~0x80) << 8;
                idx |= stringData[offset + 1];
                offset += 2;
            } else {
                idx = (stringData[offset] & ~0xC0) << 24;
                idx |= (stringData[offset + 1]) << 16;
                idx |= (stringData[offset + 2]) << 8;
                idx |= (stringData[offset + 3]);
                offset += 4;
            }
            // A zero length yields String.Empty without reading the pool further.
            if (idx < 1) return String.Empty;
            String s = System.Text.Encoding.Unicode.GetString(stringData, offset, idx);
            return String.Intern(s);
        }
    }
}
