/*
 * Shares game state through static fields, such as the sound source that SoundSource.Awake
 * assigns.
 */
using UnityEngine;

class Vars {
	public static int ranNum;
	public static float screenWid;
  public static int snd, bgm;
  public static string filename = "block0";
  public static SoundSource soundSource;
  public static int bestScore;
  public static int playTime;
}
