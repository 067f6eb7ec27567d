using System.Text;

namespace CastleTypes.Utils
{
    /// <summary>
    /// Hashes the static data uses as numeric ids: the model and the server know a record by the
    /// CRC32 of its persistentId.
    /// </summary>
    public static class HashCalculator
    {
        private static readonly uint[] _table = CreateTable();

        private static uint[] CreateTable()
        {
            uint[] table = new uint[256];
            for (uint i = 0; i < 256; i++)
            {
                uint crc = i;
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
                }
                table[i] = crc;
            }
            return table;
        }

        /// <summary>
        /// CRC32 (IEEE) of the text's UTF-8 bytes, as a signed int.
        /// </summary>
        public static int CalculateCRC32(string text)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in Encoding.UTF8.GetBytes(text))
            {
                crc = _table[(crc ^ b) & 0xFF] ^ (crc >> 8);
            }
            return unchecked((int)(crc ^ 0xFFFFFFFF));
        }
    }
}
