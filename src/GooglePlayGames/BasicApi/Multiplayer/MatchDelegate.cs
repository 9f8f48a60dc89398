namespace GooglePlayGames.BasicApi.Multiplayer
{
  /// <summary>
  /// Called when a turn-based match is received.
  /// </summary>
  public delegate void MatchDelegate(TurnBasedMatch match, bool shouldAutoLaunch);
}
