namespace GooglePlayGames.BasicApi.Events
{
    /// <summary>
    /// Values start at 1. The default 0 is neither Hidden nor Revealed.
    /// </summary>
    public enum EventVisibility
    {
        /// <summary>
        /// This event is to be hidden from the user and not included in any
        /// richPresence strings.
        /// </summary>
        Hidden = 1,

        /// <summary>
        /// This event is visible to the user and should be included in
        /// all richPresence strings if it is within the top N.
        /// </summary>
        Revealed = 2,
    }
}
