/*
 * Drives the title menu. It computes the shared screen width scale if unset, restores the play
 * count and sound settings from PlayerPrefs, starts background music and rotates a promo image on
 * a timer. Button handlers start the game scene, toggle sound, open the leaderboard or
 * achievements, or open a store page. Escape toggles a quit panel, which sits off screen at x =
 * 2000 while hidden.
 */
using UnityEngine;

public class menuManager : MonoBehaviour {

    public UISprite sndBtn;
    bool isExit;
    public GameObject exitPanel;

    public GameObject bg;


    public UISprite adsImg;
    int adNum;
    readonly float AD_SHOW_TIME = 8.0f;
    readonly int AD_COUNT = 1;

    int[] adList = { 1 };
    // Use this for initialization
    void Start () {
        exitPanel.transform.localPosition = new Vector3(2000, 0, 0);
        if (Vars.screenWid == 0)
        {

            float designRatio = (1280.0f / 768.0f);
            float curRatio = Screen.height / (float)Screen.width;
            Vars.screenWid = designRatio / curRatio;
        }

        // Loaded here so GameManager.init can increment and save it.
        Vars.playTime = PlayerPrefs.GetInt("playTime");

        
        if (Vars.screenWid > 1)
        {
            bg.transform.localScale = new Vector3(Vars.screenWid, 1, 1);
        }

        setAd();
        Singleton<AudioManager>.Instance.PlayMusic(Vars.soundSource.getSnd("snd_bgm"), 0.6f);

        Vars.snd = PlayerPrefs.GetInt("snd");
        Vars.bgm = PlayerPrefs.GetInt("bgm");
        setSnd();
    }
    

    void playGame()
    {
        Singleton<AudioManager>.Instance.Play(Vars.soundSource.getSnd("snd_btn"));
        Application.LoadLevel("Main");
    }
    /// <summary>
    /// Toggles sound and music together to the same 0 or 1 value and saves both; any stored value
    /// other than 1 counts as off.
    /// </summary>
    void sndClick()
    {
        Singleton<AudioManager>.Instance.Play(Vars.soundSource.getSnd("snd_btn"));
        if (Vars.snd == 1)
        {
            Vars.snd = 0;
            Vars.bgm = 0;
        }
        else
        {
            Vars.snd = 1;
            Vars.bgm = 1;
        }
        
        PlayerPrefs.SetInt("snd", Vars.snd);
        PlayerPrefs.SetInt("bgm", Vars.bgm);
        
        setSnd();
    }

    void setSnd()
    {
        if (Vars.snd == 1)
        {
            sndBtn.spriteName = "bt_sound_02";
        }
        else
        {
            sndBtn.spriteName = "bt_sound_01";
        }
    }
    void rankClick()
    {
        Singleton<AudioManager>.Instance.Play(Vars.soundSource.getSnd("snd_btn"));
        GPGSManager.Instance.ShowLeaderBoard();
    }

    void achiveClick()
    {
        Singleton<AudioManager>.Instance.Play(Vars.soundSource.getSnd("snd_btn"));
        GPGSManager.Instance.ShowAchievement();
    }

    void reviewClick()
    {
        Singleton<AudioManager>.Instance.Play(Vars.soundSource.getSnd("snd_btn"));
        Application.OpenURL("market://details?id=com.solnerex.blockpuzzle");
    }

    /// <summary>
    /// The first Escape shows the quit panel and a second hides it again; exitCancel also hides it.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {

            if (isExit)
            {
                isExit = false;
                exitPanel.transform.localPosition = new Vector3(2000, 0, 0);
            }
            else
            {
                isExit = true;
                exitPanel.transform.localPosition = new Vector3(0, 0, 0);
            }
        }
        
    }
    void exitCancel()
    {
        Singleton<AudioManager>.Instance.Play(Vars.soundSource.getSnd("snd_btn"));
        isExit = false;
        exitPanel.transform.localPosition = new Vector3(2000, 0, 0);
    }

    void exitGame()
    {
        Singleton<AudioManager>.Instance.Play(Vars.soundSource.getSnd("snd_btn"));
        Application.Quit();
    }

    void setAd()
    {
        // Random.Range with int arguments excludes the upper bound, so with AD_COUNT of 1 this is
        // always 0. adList must have AD_COUNT entries.
        Vars.ranNum = UnityEngine.Random.Range(0, AD_COUNT);
        adNum = adList[Vars.ranNum];
        adsImg.spriteName = "ad_" + adNum;
        nextAd();
    }

    /// <summary>
    /// Advances Vars.ranNum, wrapping at AD_COUNT, and shows that entry. It then schedules itself
    /// again after AD_SHOW_TIME seconds, so the image keeps cycling while the menu is open. setAd
    /// calls it at once, so the first image shown is the entry after the random pick; with one
    /// entry both are the same.
    /// </summary>
    void nextAd()
    {
        Vars.ranNum++;
        if (Vars.ranNum == AD_COUNT) Vars.ranNum = 0;
        adNum = adList[Vars.ranNum];
        adsImg.spriteName = "ad_" + adNum;
        Invoke("nextAd", AD_SHOW_TIME);
    }

    /// <summary>
    /// The store page is chosen from the ad number currently shown.
    /// </summary>
    void clickAd()
    {
        Singleton<AudioManager>.Instance.Play(Vars.soundSource.getSnd("snd_btn"));

        string link = string.Empty;
        if (adNum == 1) link = "market://details?id=com.fenrodex.WoodBlockPuzzle88";
        else if (adNum == 2) link = "market://details?id=com.solnerex.snakeladder";

        Debug.Log(link);
        Application.OpenURL(link);
    }
}
