namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Data source when fetching leaderboard or achivement data. This
    /// specifies whether we should fetch from a local cache or from the
    /// network.
    /// </summary>
    public enum DataSource
    {
        /// <summary>
        /// Read from the local cache if available, falling back to the
        /// network.
        /// </summary>
        ReadCacheOrNetwork = 0,

        /// <summary>
        /// Read from the network only. This ignores any local cache
        /// entirely.
        /// </summary>
        ReadNetworkOnly = 1,
    }
}
