namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Timespan over which scores are collected for a leaderboard.  These scores
    /// are used to update player's rankings.
    /// </summary>
    public enum LeaderboardTimeSpan
    {
        /// <summary>
        /// Only scores within the last day will be used to calculate a player's
        /// rank.
        /// </summary>
        Daily = 1,

        /// <summary>
        /// Only scores within the last week will be used to calculate a player's
        /// rank.
        /// </summary>
        Weekly = 2,

        /// <summary>
        /// Any score this player has ever posted to this leaderboard will be
        /// used to calculate a player's rank.
        /// </summary>
        AllTime = 3,
    }
}
