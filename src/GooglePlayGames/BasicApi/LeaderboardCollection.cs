namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Which leaderboard collection to query.
    /// </summary>
    public enum LeaderboardCollection
    {
        /// <summary>
        /// Query the public collection.  Public leaderboards are viewable
        /// by all users.
        /// </summary>
        Public = 1,

        /// <summary>
        /// Query the social collection.  Social collection leaderboards are
        /// accessible only by the user who owns this leaderboard.
        /// </summary>
        Social = 2, // google.com/games/datatypes/LeaderboardCollection/PLAYER_SOCIAL
    }
}
