/*
 * Reads an embedded resource stream that starts with a small header and may be DES-encrypted,
 * deflate-compressed, or both. The first byte, bitwise inverted, holds the flags; two more bytes
 * are skipped; bit 0x02 means an 8-byte IV and 8-byte key follow and the rest is ciphertext; bit
 * 0x08 means the data, after any decryption, is inflated. Output collects in two static
 * MemoryStreams that every call reuses, so ReadResource serializes calls through a lock on
 * syncRoot. The result is a copy of the last stream produced, or the undecoded remainder of the
 * input.
 */
using System;
using System.Globalization;
using System.ComponentModel.Design;
using System.Resources;

namespace LicenseMessages {
    using System;
    using System.IO;
    using System.Reflection;
    using System.Security.Cryptography;
    using System.IO.Compression;

    internal class ResourceStreamReader {
        /// <summary>
        /// Shared by every call and reused by resetting Position, which is why reads go through the
        /// lock on this object.
        /// </summary>
        private static readonly Object syncRoot;
        static readonly int decryptedCapacity;
        static readonly int decompressedCapacity;
        static readonly MemoryStream decryptedStream = null;
        static readonly MemoryStream decompressedStream = null;


        static ResourceStreamReader() {
            decryptedCapacity = System.Int32.MaxValue;
            decompressedCapacity = System.Int32.MinValue;
            decryptedStream = new MemoryStream(0);
            decompressedStream = new MemoryStream(0);
            syncRoot = new Object();
        }

        public ResourceStreamReader() {
        }

        /// <summary>
        /// Returns the public key token of an assembly as eight bytes parsed from its display name,
        /// or null when the name has no token, the token is the text null, or parsing throws.
        /// </summary>
        private static byte[] GetPublicKeyToken(System.Reflection.Assembly assembly) {
            try {
                String s = assembly.FullName;
                int idx = s.IndexOf("PublicKeyToken=");
                if (idx < 0) {
                    idx = s.IndexOf("publickeytoken=");
                }
                if (idx < 0) return null;
                // 15 is the length of "PublicKeyToken=", so idx now points at the token's first
                // character; a value starting with n is the text null of an unsigned assembly.
                idx += 15;
                if ('n' == s[idx] || 'N' == s[idx]) return null;
                String stoken = s.Substring(idx, 16);
                Int64 key = Int64.Parse(stoken, System.Globalization.NumberStyles.HexNumber);
                // BitConverter yields machine byte order; reversing it on a little-endian machine
                // puts the bytes in the same order as the hex text.
                byte[] token = BitConverter.GetBytes(key);
                Array.Reverse(token);
                return token;
            } catch {
            }
            return null;
        }

        /// <summary>
        /// The simple name: the part of the display name before the first comma, or the whole name
        /// if it has none.
        /// </summary>
        private static String GetAssemblyName(System.Reflection.Assembly assembly) {
            String fullname = assembly.FullName;
            int idx = fullname.IndexOf(',');
            if (idx >= 0) fullname = fullname.Substring(0, idx);
            return fullname;
        }

        internal static byte[] ReadResourceSynchronized(Stream stream) {
            lock (syncRoot) {
                return ReadDecodedResource(0, stream);
            }
        }

        /// <summary>
        /// Prefers the locked read; if that call raises HostProtectionException, the same read runs
        /// again without the lock.
        /// </summary>
        internal static byte[] ReadResource(sbyte reserved, Stream stream) {
            try {
                return ReadResourceSynchronized(stream);
            } catch (System.Security.HostProtectionException) {
                return ReadDecodedResource(0, stream);
            }
        }

        /// <summary>
        /// Consumes the stream from its current position, header first, so the stream must be
        /// positioned at the start of the resource.
        /// </summary>
        internal static byte[] ReadDecodedResource(sbyte reserved, Stream stream) {
            Stream source = stream;
            MemoryStream result = null;
            // The flag byte is stored inverted; after ~ only its low bits matter to the 0x02 and
            // 0x08 tests below.
            ushort flags = (ushort)stream.ReadByte();
            flags = (ushort)~flags;
            // Two further header bytes are read and ignored, making the header three bytes before
            // any IV and key.
            for (int i = 1; i < 3; i++) {
                int skipped = stream.ReadByte();
            }
            if ((flags & 0x02) != 0) {
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                byte[] iv = new byte[8];
                int ivRead = stream.Read(iv, 0, 8);
                des.IV = iv;
                byte[] key = new byte[8];
                int keyRead = stream.Read(key, 0, 8);
                bool keyEmpty = true;
                foreach (byte keyByte in key) {
                    if (keyByte != 0) {
                        keyEmpty = false;
                        break;
                    }
                }
                // Eight zero key bytes mean no key is stored, and the executing assembly's public
                // key token is used in its place.
                if (keyEmpty) key = GetPublicKeyToken(Assembly.GetExecutingAssembly());
                des.Key = key;
                if (decryptedStream == null) {
                    if (decryptedCapacity == Int32.MaxValue) decryptedStream.Capacity = (int)stream.Length;
                    else decryptedStream.Capacity = decryptedCapacity;
                }
                decryptedStream.Position = 0;
                ICryptoTransform decryptor = des.CreateDecryptor();
                int inputBlockSize = decryptor.InputBlockSize;
                int outputBlockSize = decryptor.OutputBlockSize;
                byte[] outputBlock = new byte[decryptor.OutputBlockSize];
                byte[] inputBlock = new byte[decryptor.InputBlockSize];
                int position;
                // Full blocks are transformed while one more block still lies beyond them; with a
                // 19-byte header and 16 bytes of ciphertext (length 35), position 19 passes (27 <
                // 35) and position 27 stops, leaving 8 bytes for the final block.
                for (position = (int)stream.Position; position + inputBlockSize < stream.Length; position += inputBlockSize) {
                    stream.Read(inputBlock, 0, inputBlockSize);
                    // A decryptor may hold back a block until it sees the next one, so only the
                    // reported byte count is written.
                    int written = decryptor.TransformBlock(inputBlock, 0, inputBlockSize, outputBlock, 0);
                    decryptedStream.Write(outputBlock, 0, written);
                }
                stream.Read(inputBlock, 0, (int)(stream.Length - position));
                // The final block goes through TransformFinalBlock, which handles the padding, so
                // the decrypted output can be shorter than the ciphertext.
                byte[] finalBlock = decryptor.TransformFinalBlock(inputBlock, 0, (int)(stream.Length - position));
                decryptedStream.Write(finalBlock, 0, finalBlock.Length);
                source = decryptedStream;
                // Rewinding lets the inflater read the decrypted bytes from the start when both
                // flags are set.
                source.Position = 0;
                result = decryptedStream;
            }
            if ((flags & 0x08) != 0) {
                try {
                    if (decompressedStream == null) {
                        if (decompressedCapacity == Int32.MinValue) decompressedStream.Capacity = (int)source.Length * 2;
                        else decompressedStream.Capacity = decompressedCapacity;
                    }
                    decompressedStream.Position = 0;
                    DeflateStream inflater = new DeflateStream(source, CompressionMode.Decompress);
                    int bufferSize = 1000;
                    Byte[] buffer = new Byte[bufferSize];
                    int read = 0;
                    // Reading stops at the first read that returns fewer than 1000 bytes.
                    do {
                        read = inflater.Read(buffer, 0, bufferSize);
                        if (read > 0) decompressedStream.Write(buffer, 0, read);
                    } while (read >= bufferSize);
                    // Any exception while inflating is caught, leaving result as the decrypted
                    // stream or null, so the fallback below applies.
                    result = decompressedStream;
                } catch (System.Exception) {
                }
            }
            if (result != null) return result.ToArray();
            // With neither flag set, the bytes after the three-byte header are returned as they
            // are.
            byte[] raw = new byte[stream.Length - stream.Position];
            int rawRead = stream.Read(raw, 0, (int)raw.Length);
            return raw;
        }
    }
}
