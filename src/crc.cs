namespace HD455
{
    /// <summary>
    /// CRC-16 with the CCITT polynomial 0x1021, most significant bit first, no final XOR; the unit
    /// checks firmware files and their pages with the same.
    /// </summary>
    class crc
    {
        public static ushort getMessageCrc(byte[] data, uint length, ushort seed)
        {
            ushort result = seed;
            for (uint i = 0; i < length; i++)
            {
                result ^= (ushort)(data[i] << 8);
                for (int bit = 0; bit < 8; bit++)
                {
                    if ((result & 0x8000) != 0)
                    {
                        result = (ushort)((result << 1) ^ 0x1021);
                    }
                    else
                    {
                        result = (ushort)(result << 1);
                    }
                }
            }
            return result;
        }
    }
}
