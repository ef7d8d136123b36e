/*
 * Computes a 16-byte MD5-style digest of a byte buffer with its own block routine, and the step
 * formula depends on the model number passed to the constructor. GetMD5Hash resets the running
 * state in _hash and passes the whole buffer to MD5AddData, which hashes each 64-byte block as it
 * fills. MD5Calculate then pads the leftover bytes with a 0x80 marker and the bit length, and
 * hashes the final block or blocks into local copies of the state. Models 3 and up use the usual
 * MD5 step. Lower models fold the current B value into the rotation count.
 */
namespace mineTix.Common
{
    #region Using Directives

    using System;

    #endregion
    public class tvCryptography
    {
        public enum HASH_TYPE
        {
            /// MD5 hashing
            HASH_MD5,
            /// SHA1 hashing
            HASH_SHA1
        }

        /// <summary>
        /// Running state of one hash: the four 32-bit chaining words, the total byte count and a
        /// 64-byte buffer of bytes not yet hashed.
        /// </summary>
        public struct HASH_SUM
        {
            public uint h0, h1, h2, h3;

            public uint bytesSoFar;

            public byte[] partialBlock;
            public HASH_TYPE hashType;
        };

        private HASH_SUM _hash;

        /// <summary>
        /// Set from the constructor's model argument; chooses which step formula MD5HashBlock
        /// applies.
        /// </summary>
        private bool _isNewTEK = false;

        /// <summary>
        /// Rotation amount for each of the 64 steps, indexed by the step number i in MD5HashBlock.
        /// </summary>
        private byte[] _MD5_r = { 7, 12, 17, 22, 7, 12, 17, 22, 7, 12, 17, 22, 7, 12, 17, 22,
                                  5, 9, 14, 20, 5, 9, 14, 20, 5, 9, 14, 20, 5, 9, 14, 20,
                                  4, 11, 16, 23, 4, 11, 16, 23, 4, 11, 16, 23, 4, 11, 16, 23,
                                  6, 10, 15, 21, 6, 10, 15, 21, 6, 10, 15, 21, 6, 10, 15, 21  };

        /// <summary>
        /// Constant added at each of the 64 steps, also indexed by i.
        /// </summary>
        private uint[] _MD5_k = { 0xd76aa478, 0xe8c7b756, 0x242070db, 0xc1bdceee,
                                  0xf57c0faf, 0x4787c62a, 0xa8304613, 0xfd469501,
                                  0x698098d8, 0x8b44f7af, 0xffff5bb1, 0x895cd7be,
                                  0x6b901122, 0xfd987193, 0xa679438e, 0x49b40821,
                                  0xf61e2562, 0xc040b340, 0x265e5a51, 0xe9b6c7aa,
                                  0xd62f105d, 0x02441453, 0xd8a1e681, 0xe7d3fbc8,
                                  0x21e1cde6, 0xc33707d6, 0xf4d50d87, 0x455a14ed,
                                  0xa9e3e905, 0xfcefa3f8, 0x676f02d9, 0x8d2a4c8a,
                                  0xfffa3942, 0x8771f681, 0x6d9d6122, 0xfde5380c,
                                  0xa4beea44, 0x4bdecfa9, 0xf6bb4b60, 0xbebfbc70,
                                  0x289b7ec6, 0xeaa127fa, 0xd4ef3085, 0x04881d05,
                                  0xd9d4d039, 0xe6db99e5, 0x1fa27cf8, 0xc4ac5665,
                                  0xf4292244, 0x432aff97, 0xab9423a7, 0xfc93a039,
                                  0x655b59c3, 0x8f0ccc92, 0xffeff47d, 0x85845dd1,
                                  0x6fa87e4f, 0xfe2ce6e0, 0xa3014314, 0x4e0811a1,
                                  0xf7537e82, 0xbd3af235, 0x2ad7d2bb, 0xeb86d391 };

        /// <summary>
        /// Scratch block for the padded tail, reused by every MD5Calculate call on this instance.
        /// </summary>
        byte[] lastBlock = new byte[64];

        public tvCryptography(byte model)
        {
            _isNewTEK = model >= 3;
        }

        void MD5Initialize(ref HASH_SUM theSum)
        {
            theSum.h0 = 0x67452301;
            theSum.h1 = 0xefcdab89;
            theSum.h2 = 0x98badcfe;
            theSum.h3 = 0x10325476;

            theSum.bytesSoFar = 0;

            theSum.hashType = HASH_TYPE.HASH_MD5;

            // bytesSoFar at zero makes MD5AddData start filling at offset 0 of this new buffer.
            theSum.partialBlock = new byte[64];
        }

        /// <summary>
        /// C# masks uint shift counts to their low five bits, so a count of 0 or 32 returns the
        /// value unchanged and a count of 33 rotates by 1.
        /// </summary>
        uint RotateLeft(uint value, int count)
        {
            return ((value << count) | (value >> (32 - count)));
        }
        uint RotateRight(uint value, int count)
        {
            return ((value >> count) | (value << (32 - count)));
        }

        /// <summary>
        /// Mixes one 64-byte block into the four chaining words, reading the block as sixteen
        /// 32-bit words in the machine's byte order.
        /// </summary>
        private void MD5HashBlock(ref byte[] data, ref uint h0, ref uint h1, ref uint h2, ref uint h3)
        {
            uint A = h0;
            uint B = h1;
            uint C = h2;
            uint D = h3;

            for (byte i = 0; i < 64; ++i)
            {
                uint F;
                byte g;

                // Four rounds of 16 steps each pick a mixing function and a word index g; for
                // example i = 16 gives (81 & 15) = 1, i = 32 gives (101 & 15) = 5, and i = 48
                // gives (336 & 15) = 0.
                if (i <= 15)
                {
                    F = (B & C) | (~B & D);
                    g = i;
                }
                else if (i > 15 && i <= 31)
                {
                    F = (D & B) | (~D & C);
                    g = (byte)((5 * i + 1) & 0x0000000f);
                }
                else if (i > 31 && i <= 47)
                {
                    F = B ^ C ^ D;
                    g = (byte)((3 * i + 5) & 0x0000000f);
                }
                else
                {
                    F = C ^ (B | ~D);
                    g = (byte)((7 * i) & 0x0000000f);
                }

                // Shifts the registers: D takes C, C takes B, and once the new B is computed A
                // takes the old D.
                uint TEMP = D;
                D = C;
                C = B;

                // Turns the word index into a byte offset from 0 to 60 for BitConverter.ToUInt32.
                g *= 4;

                if (_isNewTEK)
                {
                    // Models 3 and up rotate by the table amount and then add the previous B.
                    B = RotateLeft(A + F + _MD5_k[i] + BitConverter.ToUInt32(data, g), _MD5_r[i]) + B;

                }
                else
                {
                    // Lower models rotate by the table amount plus the current B, which RotateLeft
                    // reduces modulo 32, and the previous B is not added afterwards.
                    B = RotateLeft(A + F + _MD5_k[i] + BitConverter.ToUInt32(data, g), _MD5_r[i] + (int)B);
                }
                A = TEMP;
            }

            // The words are ref parameters, so this updates either the stored state or the
            // caller's local copies.
            h0 += A;
            h1 += B;
            h2 += C;
            h3 += D;
        }

        private void MD5AddData(ref HASH_SUM theSum, ref byte[] data, uint len)
        {
            uint bufferOffset;
            uint dataOffset = 0;

            // Resumes filling where earlier data stopped; for example 130 bytes fed to a fresh
            // state hash two full blocks and leave 2 bytes at offsets 0 and 1.
            bufferOffset = theSum.bytesSoFar & 0x3f;
            theSum.bytesSoFar += len;

            while (len != 0)
            {
                theSum.partialBlock[bufferOffset++] = data[dataOffset++];

                if (bufferOffset == 64)
                {
                    MD5HashBlock(ref theSum.partialBlock,
                            ref theSum.h0, ref theSum.h1, ref theSum.h2, ref theSum.h3);
                    bufferOffset = 0;
                }

                len--;
            }
        }


        /// <summary>
        /// Works on local copies of the chaining words, so theSum is left unchanged and more data
        /// could still be added afterwards.
        /// </summary>
        byte[] MD5Calculate(ref HASH_SUM theSum)
        {

            uint h0, h1, h2, h3;
            byte k;
            uint i, lastBlockBytes;
            byte[] retVal = new byte[16];

            h0 = theSum.h0;
            h1 = theSum.h1;
            h2 = theSum.h2;
            h3 = theSum.h3;

            i = 0;
            lastBlockBytes = theSum.bytesSoFar & 0x3f;
            k = 0;
            while (i != lastBlockBytes)
            {
                lastBlock[k++] = theSum.partialBlock[i++];
            }

            // Marker byte after the data; with 3 leftover bytes it lands at index 3, and zeros
            // then fill indexes 4 to 55.
            lastBlock[k++] = 0x80;

            // With more than 55 leftover bytes there is no room for the 8-byte length, so this
            // block is zero-filled and hashed, and the length goes into an extra block of zeros.
            if (k > 56)
            {
                while (k < 64)
                {
                    lastBlock[k] = 0;
                    k++;
                }

                MD5HashBlock(ref lastBlock, ref h0, ref h1, ref h2, ref h3);

                k = 0;
            }

            while (k < 56)
            {
                lastBlock[k] = 0;
                k++;
            }

            // Length in bits, bytesSoFar times 8, written low byte first; for example 3 bytes put
            // 24 at index 56. The top three bytes stay 0 because a 32-bit byte count times 8 fits
            // in 35 bits.
            lastBlock[56] = (byte)(theSum.bytesSoFar << 3);
            lastBlock[57] = (byte)(theSum.bytesSoFar >> 5);
            lastBlock[58] = (byte)(theSum.bytesSoFar >> 13);
            lastBlock[59] = (byte)(theSum.bytesSoFar >> 21);
            lastBlock[60] = (byte)(theSum.bytesSoFar >> 29);
            lastBlock[61] = 0;
            lastBlock[62] = 0;
            lastBlock[63] = 0;

            MD5HashBlock(ref lastBlock, ref h0, ref h1, ref h2, ref h3);

            // The digest is h0 to h3 in order, each in the machine's byte order, 16 bytes in all.
            BitConverter.GetBytes(h0).CopyTo(retVal, 0);
            BitConverter.GetBytes(h1).CopyTo(retVal, 4);
            BitConverter.GetBytes(h2).CopyTo(retVal, 8);
            BitConverter.GetBytes(h3).CopyTo(retVal, 12);

            return retVal;
        }

        /// <summary>
        /// Resets _hash on each call, so the result depends only on dataBuffer; a null buffer
        /// throws when its Length is read.
        /// </summary>
        public byte[] GetMD5Hash(ref byte[] dataBuffer)
        {
            MD5Initialize(ref _hash);
            MD5AddData(ref _hash, ref dataBuffer, (uint)dataBuffer.Length);
            return MD5Calculate(ref _hash);
        }


    }
}
