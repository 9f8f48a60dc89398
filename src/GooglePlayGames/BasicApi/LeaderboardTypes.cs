namespace GooglePlayGames.BasicApi
{
  using Events;
  using Multiplayer;

  /// <summary>
  /// Which set of players the leaderboard results are taken from.
  /// </summary>
  public enum LeaderboardCollection
  {
    /// <summary>
    /// Values start at 1, so the default 0 of these enums matches no named member.
    /// </summary>
    Public = 1,
    Social = 2,
  }

  /// <summary>
  /// Which leaderboard results the game will retrieve starting with.
  /// </summary>
  public enum LeaderboardStart
  {
    TopScores = 1,
    PlayerCentered = 2,
  }

  /// <summary>
  /// The time span of scores to retrieve for a leaderboard.
  /// </summary>
  public enum LeaderboardTimeSpan
  {
    Daily = 1,
    Weekly = 2,
    AllTime = 3,
  }
}
