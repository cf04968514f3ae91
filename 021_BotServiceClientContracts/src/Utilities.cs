/*
 * Turns hash bytes into uppercase hexadecimal text using a 256-entry table built once when the
 * type is loaded, where each entry packs the two hex characters of one byte into a uint with the
 * first character in the low half. GetHashFromStream hashes from the stream's current position to
 * its end, and GetHash does the same for a file read through a buffered stream.
 */
using System.IO;
using System.Security.Cryptography;

namespace BotService.Client.Contracts
{
    public static class Utilities
    {
        private static readonly uint[] _lookup32 = CreateLookup32();

        private static uint[] CreateLookup32()
        {
            var result = new uint[256];
            for (int i = 0; i < 256; i++)
            {
                string s = i.ToString("X2");
                // e.g. i = 171 formats as "AB", stored with 'A' in the low 16 bits and 'B' in the
                // high 16 bits.
                result[i] = ((uint)s[0]) + ((uint)s[1] << 16);
            }
            return result;
        }

        private static string ByteArrayToHexViaLookup32(byte[] bytes)
        {
            var lookup32 = _lookup32;
            var result = new char[bytes.Length * 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                // The low half becomes the first character and the shifted high half the second,
                // so byte 171 writes "AB".
                var val = lookup32[bytes[i]];
                result[2 * i] = (char)val;
                result[2 * i + 1] = (char)(val >> 16);
            }
            return new string(result);
        }


        public static string GetHashFromStream(HashAlgorithm hashAlg, Stream stream)
        {
            return ByteArrayToHexViaLookup32(hashAlg.ComputeHash(stream));
        }



        public static string GetHash(HashAlgorithm hashAlg, string fileName)
        {
            using (var stream = File.OpenRead(fileName))
            {
                using (var s = new BufferedStream(stream, 1000000))
                {
                    return GetHashFromStream(hashAlg, s);
                }
            }
        }
    }
}
