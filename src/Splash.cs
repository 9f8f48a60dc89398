/*
 * Starts the Play Games, AdMob and analytics managers, keeps the screen awake, then waits three
 * seconds before loading the menu scene.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class Splash : MonoBehaviour {

  IEnumerator Start () {
    GPGSManager.Instance.Init();
    Singleton<AdmobManager>.Instance.Init();
    AnalyticsManager.Instance.Init();
    Screen.sleepTimeout = SleepTimeout.NeverSleep;
    yield return new WaitForSeconds (3.0f);
    Application.LoadLevel ("menu");
  }
}
