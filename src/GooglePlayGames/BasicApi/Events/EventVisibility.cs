namespace GooglePlayGames.BasicApi.Events
{
    /// <summary>
    /// Values start at 1, so a default zero is neither Hidden nor Revealed.
    /// </summary>
    public enum EventVisibility
    {
        /// <summary>
        /// A uncommon event.
        /// </summary>
        Hidden = 1, // google.com/games/datatypes/EventVisibility/HIDDEN

        /// <summary>
        /// A common event.
        /// </summary>
        Revealed = 2, // google.com/games/datatypes/EventVisibility/REVEALED
    }
}
