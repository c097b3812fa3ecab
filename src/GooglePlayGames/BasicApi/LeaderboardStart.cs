namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// How leaderboard scores are arranged in each row.  When a leaderboard is
    /// queried for scores, each leaderboard "page" will contain some number of rows.
    /// Each row has a specific rank which indicates the user's position in the
    /// leaderboard's scoring criteria.
    /// </summary>
    public enum LeaderboardStart
    {
        /// <summary>
        /// Scores will be arranged so that the scores with the highest leaderboard
        /// rank are at the top of the list.
        /// </summary>
        TopScores = 1,

        /// <summary>
        /// Scores will be arranged so that the first score in the list is centered
        /// on the user's score.  For instance, if the user was ranked 10 in the
        /// leaderboard query, they'd be located at rank 5 in the list.  (Or as
        /// close as possible.)
        /// </summary>
        PlayerCentered = 2,
    }
}
