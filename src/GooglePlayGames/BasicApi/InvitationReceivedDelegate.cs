namespace GooglePlayGames.BasicApi
{
  using Multiplayer;

  /// <summary>
  /// Called when an invitation is received.
  /// </summary>
  public delegate void InvitationReceivedDelegate(Invitation invitation, bool shouldAutoAccept);
}
