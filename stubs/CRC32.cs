// Stand-in for Nito.HashAlgorithms.CRC32, which no package registry here serves.
// A table-free CRC-32 computed from the Definition's parameters; the hash is returned as
// four bytes, low byte first.
using System.Security.Cryptography;

namespace Nito.HashAlgorithms
{
    public sealed class CRC32 : HashAlgorithm
    {
        public sealed class Definition
        {
            public uint Initializer { get; set; }
            public uint TruncatedPolynomial { get; set; }
            public uint FinalXorValue { get; set; }
            public bool ReverseResultBeforeFinalXor { get; set; }
            public bool ReverseDataBytes { get; set; }
        }

        private readonly Definition definition;
        private uint register;

        public CRC32(Definition definition)
        {
            this.definition = definition;
            HashSizeValue = 32;
            Initialize();
        }

        public override void Initialize()
        {
            register = definition.Initializer;
        }

        protected override void HashCore(byte[] array, int ibStart, int cbSize)
        {
            for (int i = ibStart; i < ibStart + cbSize; i++)
            {
                uint data = array[i];
                if (definition.ReverseDataBytes)
                    data = Reverse(data, 8);
                register ^= data << 24;
                for (int bit = 0; bit < 8; bit++)
                    register = (register & 0x80000000) != 0 ? (register << 1) ^ definition.TruncatedPolynomial : register << 1;
            }
        }

        protected override byte[] HashFinal()
        {
            uint result = definition.ReverseResultBeforeFinalXor ? Reverse(register, 32) : register;
            result ^= definition.FinalXorValue;
            return new[] { (byte)result, (byte)(result >> 8), (byte)(result >> 16), (byte)(result >> 24) };
        }

        private static uint Reverse(uint value, int bits)
        {
            uint result = 0;
            for (int i = 0; i < bits; i++, value >>= 1)
                result = (result << 1) | (value & 1);
            return result;
        }
    }
}
