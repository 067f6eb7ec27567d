namespace CastleTypes
{
    /// <summary>
    /// A record of the design data with a file of its own or a place in another record's file. It
    /// is known by its persistentId and by Id, the CRC32 of the persistentId, which the model and
    /// the server use.
    /// </summary>
    public class CastleDB_BaseItem
    {
        public string persistentId;

        /// <summary>
        /// Set when the record is read.
        /// </summary>
        public int Id;
    }
}
