/*
 * Reads a byte table from an embedded manifest resource once, in FD's static constructor, and
 * returns length-prefixed UTF-16 strings from it by offset. The resource name is stored
 * Base64-encoded and decoded to UTF-8 text before the lookup. RD.ToByteArray turns the resource
 * stream into src, the array that every call to B reads.
 */
using System;
using System.Text;
using System.Resources;
using System.IO;
using System.Reflection;

namespace A
{
    public class FD
    {
        internal static readonly byte[] src;

        static FD()
        {
            if (src == null)
            {
                string secondassemblyresourcename = "VXRpbGl0aWVzJA==";
                byte[] secondassemblybytes = System.Convert.FromBase64String(secondassemblyresourcename);
                secondassemblyresourcename = System.Text.Encoding.UTF8.GetString(secondassemblybytes, 0, secondassemblybytes.Length);
                Stream stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(secondassemblyresourcename);
                src = RD.ToByteArray(0, stream);
            }
        }

        /// <summary>
        /// The length prefix is big-endian and takes one, two or four bytes, chosen by the top two
        /// bits of the first byte. 0x05 gives length 5 after one byte. 0x81 0x2C has bit 7 set and
        /// bit 6 clear, so the length is (0x01 &lt;&lt; 8) | 0x2C = 300 after two bytes. With both
        /// bits set, the low six bits begin a four-byte length. The length counts bytes of UTF-16
        /// data, not characters, and interning makes equal text share one instance.
        /// </summary>
        public static string B(int offset)
        {
            int length = 0;
            if ((src[offset] & 0x80) == 0)
            {
                length = src[offset];
                offset++;
            }
            else
                if ((src[offset] & 0x40) == 0)
                {
                    length = (src[offset] & ~0x80) << 8;
                    length |= src[offset + 1];
                    offset = offset + 2;
                }
                else
                {
                    length = (src[offset] & ~0xc0) << 24;
                    length |= src[offset + 1] << 16;
                    length |= src[offset + 2] << 8;
                    length |= src[offset + 3];
                    offset = offset + 4;
                }

            if (length < 1) return string.Empty;

            string retriviedStr = System.Text.Encoding.Unicode.GetString(src, offset, length);

            return string.Intern(retriviedStr);
        }
    }
}
