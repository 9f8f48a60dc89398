/*
 * Gathers string identifiers for seven achievements and one ranking leaderboard as constants, so
 * callers refer to them by name rather than by literal.
 */
using UnityEngine;

public static class GPGSIds
{
  /// <summary>
  /// As const fields, these values are compiled into each place that uses them, so changing one
  /// needs those callers recompiled.
  /// </summary>
  public const string achievement_game_play_100th = "ACHIEVEMENT_ID_GAME_PLAY_100TH";
  public const string achievement_game_play_10th = "ACHIEVEMENT_ID_GAME_PLAY_10TH";
  public const string achievement_game_play_5000th = "ACHIEVEMENT_ID_GAME_PLAY_5000TH";
  public const string achievement_clear_4lines_50times = "ACHIEVEMENT_ID_CLEAR_4LINES_50TIMES";
  public const string achievement_clear_2lines_10times = "ACHIEVEMENT_ID_CLEAR_2LINES_10TIMES";
  public const string achievement_clear_5lines_100times = "ACHIEVEMENT_ID_CLEAR_5LINES_100TIMES";
  public const string achievement_clear_3lines_30times = "ACHIEVEMENT_ID_CLEAR_3LINES_30TIMES";
  public const string leaderboard_ranking = "LEADERBOARD_ID_RANKING";
}
