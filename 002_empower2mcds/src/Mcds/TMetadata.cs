namespace empower2mcds.Mcds
{
    /// <summary>
    /// One metadata entry of the exchange stream: a key and its value as text.
    /// </summary>
    internal class TMetadata
    {
        internal string Key { get; set; }
        internal string Value { get; set; }

        internal TMetadata( string aKey, string aValue )
        {
            Key = aKey;
            Value = aValue;
        }
    }
}
