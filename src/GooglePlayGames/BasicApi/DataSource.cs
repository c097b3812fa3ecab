namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// The source from which to retrieve data.
    /// </summary>
    public enum DataSource
    {
        /// <summary>
        /// First attempt to read from disk cache, and if that fails, read from
        /// the network.
        /// </summary>
        ReadCacheOrNetwork,

        /// <summary>
        /// Do not read from the disk cache, but read from the network.
        /// </summary>
        ReadNetworkOnly,
    }
}
