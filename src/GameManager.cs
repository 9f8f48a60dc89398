/*
 * Runs one round of a grid puzzle. It builds a G.rows by G.cols board of cube objects and lets the
 * player drag one of three pieces onto it. It then writes the piece into Grid.nums, clears every
 * full row and column in timed waves, scores the move and checks whether any remaining piece still
 * fits. Input flows from Update to HandleTouchMoved and HandleTouchEnded, then parkBlock, the
 * checkMatch coroutine and checkLose. touchEnable stays false from parking until checkMatch
 * finishes. GPGSManager wraps Play Games sign-in, leaderboard and achievement calls, and its
 * report methods do nothing while the user is signed out.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class GameManager : MonoBehaviour
{
    float screenWid;
    public GameObject bg1;
    public GameObject bg2;

    public GameObject parent;
    public GameObject cube;

    public GameObject parent_back;
    public GameObject back;

    public GameObject panel_exit;
    public GameObject resumeBtn;
    public GameObject replayBtn;
    public GameObject exitBtn;

    /// <summary>
    /// Fetched from this GameObject in init. Its nums hold 0 for an empty cell and the placed
    /// piece's colorNum otherwise.
    /// </summary>
    Grid grid;
    /// <summary>
    /// Resized by makeCube to cover the whole board; isInArea tests drops against its bounds.
    /// </summary>
    public UISprite rect;

    public GameObject block_1;
    public GameObject block_2;
    public GameObject block_3;

    public UILabel scoreTxt;
    public UILabel bestTxt;
    public UILabel pauseTxt;
    public UISprite sndBtn;

    /// <summary>
    /// Counts consecutive placements that cleared at least one line; a placement that clears none
    /// resets it to 0.
    /// </summary>
    int combo = 0;
    int score;

    bool gameEnd;
    /// <summary>
    /// Cleared when a piece is parked and restored at the end of checkMatch, so selectBlock ignores
    /// new picks while a placement resolves.
    /// </summary>
    bool touchEnable;
    bool gamePause;

    /// <summary>
    /// Pieces placed from the current set of three; on reaching 3, checkMatch reactivates all
    /// three.
    /// </summary>
    int parkBlockCount;

    bool selected = false;
    GameObject curBlock;
    /// <summary>
    /// Result of the last checkEnableBlock test; HandleTouchEnded reads it and then clears it.
    /// </summary>
    bool isEnable = false;
    /// <summary>
    /// Grid origin last passed to checkEnableBlock; parkBlock writes the piece cells relative to
    /// it.
    /// </summary>
    Vector2 startpos;

    bool isPause;

    void Awake()
    {
        // screenWid is the width scale relative to a 768 by 1280 portrait design. A 1536×2048
        // screen has curRatio 1.333, giving 1.667 / 1.333 = 1.25. A 1080×1920 screen gives 0.9375.
        // The sound source object is created inside the same check, so it is only made while
        // screenWid is still unset.
        if (Vars.screenWid == 0)
        {
            float designRatio = (1280.0f / 768.0f);
            float curRatio = Screen.height / (float)Screen.width;
            Vars.screenWid = designRatio / curRatio;

            GameObject gameObj = Instantiate(Resources.Load("soundSource", typeof(GameObject))) as GameObject;
            gameObj.name = "soundSource";
        }
        Vars.bestScore = PlayerPrefs.GetInt("bestScore");

        // Only screens wider than the design stretch the backgrounds horizontally; narrower ones
        // keep scale 1.
        if (Vars.screenWid > 1)
        {
            Vector3 v = new Vector3(Vars.screenWid, 1, 1);
            bg1.transform.localScale = v;
            bg2.transform.localScale = v;
        }
    }

    void Start()
    {
        // At y = 2000 the panel is off screen; pause and game over move it back to 0.
        panel_exit.transform.localPosition = new Vector3(0, 2000, 0);

        makeBack();
        init();
        
        Vars.snd = PlayerPrefs.GetInt("snd");
        
        Singleton<AudioManager>.Instance.PlayMusic(Vars.soundSource.getSnd("snd_bgm"), 0.6f);

        setSndBtn();
    }
    /// <summary>
    /// A Vars.snd of 1 shows the second sprite; any other value shows the first.
    /// </summary>
    void setSndBtn()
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
    void makeBack()
    {
        for (int i = 0; i < G.rows; i++)
        {
            for (int j = 0; j < G.cols; j++)
            {
                GameObject cubeObj = NGUITools.AddChild(parent_back, back);
                // The offset centres the board. With r = 70 and 10 rows it is 10·70/2 − 35 = 315,
                // so tile 0 sits at x = −314 and tile 9 at x = 316, with y shifted down by 30.
                float rowOffset = G.rows * G.r / 2 - G.r / 2;
                float colOffset = G.cols * G.r / 2 - G.r / 2;
                cubeObj.transform.localPosition = new Vector3(-rowOffset + i * G.r+1, -colOffset + j * G.r-30, 0);
            }
        }
    }

    /// <summary>
    /// Starts a round: zeroes the score and rebuilds the Grid arrays. It creates one empty cube
    /// (type 0) per cell and reactivates the three pieces. Finally it counts the play in
    /// Vars.playTime and PlayerPrefs and adds a step to achievements 1 to 3, which also happens on
    /// every replay.
    /// </summary>
    void init()
    {
        score = 0;
        scoreTxt.text = score.ToString();
        bestTxt.text = Vars.bestScore.ToString();

        grid = GetComponent<Grid>();
        grid.init();

        for (int i = 0; i < G.cols; i++)
        {
            for (int j = 0; j < G.rows; j++)
            {
                makeCube(j, i, 0);
            }
        }

        blockReset();

        Vars.playTime++;
        PlayerPrefs.SetInt("playTime", Vars.playTime);

        GPGSManager.Instance.AchievementComplete(1);
        GPGSManager.Instance.AchievementComplete(2);
        GPGSManager.Instance.AchievementComplete(3);
    }

    /// <summary>
    /// x runs horizontally and y vertically, matching grid.nums[x, y] and the [i, j] order used by
    /// checkEnableBlock and parkBlock.
    /// </summary>
    void makeCube(int x, int y, int type)
    {
        touchEnable = true;

        GameObject cubeObj = NGUITools.AddChild(parent, cube);

        float rowOffset = G.rows * G.r / 2 - G.r / 2;
        float colOffset = G.cols * G.r / 2 - G.r / 2;

        cubeObj.transform.localPosition = new Vector3(-rowOffset + x * G.r+2, -colOffset + y * G.r-30, -300.0f);

        grid.Set(x, y, cubeObj.GetComponent<CUBE>(), type);

        cubeObj.GetComponent<CUBE>().setNum(type);

        cubeObj.name = "block" + x + y;

        // rect is anchored at the board's lower-left corner and sized from the cell just made. The
        // last call, (9, 9) with r = 70, leaves it 700 by 700.
        rect.transform.localPosition = new Vector3(-rowOffset - G.r/2, -colOffset - G.r/2-30, 0);
        rect.width = (int)((x + 1) * G.r);
        rect.height = (int)((y + 1) * G.r);
    }


    /// <summary>
    /// parkBlockCount returns to 0 so that the next three placements trigger another reset. Each
    /// piece is reactivated and its BLOCK.reset is called.
    /// </summary>
    void blockReset()
    {
        parkBlockCount = 0;

        block_1.SetActive(true);
        block_1.GetComponent<BLOCK>().reset();
        block_2.SetActive(true);
        block_2.GetComponent<BLOCK>().reset();
        block_3.SetActive(true);
        block_3.GetComponent<BLOCK>().reset();
    }


    /// <summary>
    /// Ignored during multi-touch and while touchEnable is false. Otherwise it records the piece,
    /// sends it "selected" and sets selected so Update starts the drag.
    /// </summary>
    void selectBlock(GameObject obj)
    {
        if (Input.touchCount > 1) return;

   
        if (!touchEnable) return;
        curBlock = obj;
        selected = true;
        obj.SendMessage("selected");
    }
    bool checkEnable()
    {
        return isEnable;
    }

    /// <summary>
    /// Tests whether the dragged piece fits with its num[0][0] cell at grid (x, y). Each nonzero
    /// num[i][j] must land inside the board on a cell whose value is 0. Any miss sets isEnable
    /// false and dims the piece to alpha 0.3; a fit leaves alpha 1. For example, a piece whose num
    /// has 3 rows tested at x = 8 reaches x = 10, past G.rows − 1 = 9, so it fails.
    /// </summary>
    public void checkEnableBlock(int x, int y)
    {
        if (curBlock == null) return;

        startpos = new Vector2(x, y);
        int row = curBlock.GetComponent<BLOCK>().num.Length;
        curBlock.GetComponent<BLOCK>().setAlpha(1.0f);

        isEnable = true;
        for (int i = 0; i < row; i++)
        {
            int col = curBlock.GetComponent<BLOCK>().num[i].Length;

            for (int j = 0; j < col; j++)
            {

                if (curBlock.GetComponent<BLOCK>().num[i][j] != 0 )
                {
                    if (x + i < 0 || x + i > G.rows-1 || y + j < 0 || y + j > G.cols-1)
                    {
                        isEnable = false;
                        curBlock.GetComponent<BLOCK>().setAlpha(0.3f);

                    }
                    else if (grid.nums[x + i, y + j] > 0 || grid.nums[x + i, y + j] < 0)
                    {
                        isEnable = false;
                        curBlock.GetComponent<BLOCK>().setAlpha(0.3f);
                    }
                }
            }
        }
    }

    void Update()
    {
        // Multi-touch frames are skipped entirely, including the Escape check below.
        if (Input.touchCount > 1) return;
        if (selected)
        {
            // Unity reports a single touch as mouse button 0 by default. While the button is held
            // the piece follows the pointer; on release the drop is resolved and the drag state is
            // cleared.
            if (Input.GetMouseButton(0))
            {
                Finger f = new Finger();
                f.x = Input.mousePosition.x;
                f.y = Input.mousePosition.y;
                HandleTouchMoved(f);
            }
            else if (Input.GetMouseButtonUp(0))
            {
                Finger f = new Finger();
                f.x = Input.mousePosition.x;
                f.y = Input.mousePosition.y;
                HandleTouchEnded(f);
                selected = false;
                curBlock = null;
            }
            
        }


        // Escape toggles pause, but does nothing after game over, so the game-over panel stays up.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (gameEnd) return;

            if (isPause)
            {
                resumeGame();
            }
            else pauseGame();
        }
    }

    /// <summary>
    /// A touch start is handled as a move, so the piece jumps to the finger at once.
    /// </summary>
    public void HandleTouchBegan(Finger f)
    {
        HandleTouchMoved(f);
    }

    public void HandleTouchMoved(Finger f)
    {
        // Converts screen pixels to UI units for a 768·screenWid by 1280 virtual screen centred on
        // 0. On a 1080×1920 screen, screenWid is 0.9375 and the x scale is 720/1080. A touch at x
        // = 1080 then maps to (1080 − 540)·0.667 = 360, and y = 1920 maps to 640. The piece's addY
        // is added to y.
        float xpos = (f.x - Screen.width / 2) * (768 * Vars.screenWid / Screen.width);
        float ypos = (f.y - Screen.height / 2) * (1280f / Screen.height);

        if (curBlock != null)
        {
            curBlock.transform.localPosition = new Vector3(xpos, ypos + curBlock.GetComponent<BLOCK>().addY, 0);

            // Outside the board area the piece is dimmed; inside, its alpha stays as
            // checkEnableBlock set it.
            if(!isInArea())
            {
                curBlock.GetComponent<BLOCK>().setAlpha(0.3f);
            }

            
        }
    }

    /// <summary>
    /// A drop that does not fit plays the error sound and sends resetPos to the piece. isEnable is
    /// cleared afterwards so a fit from this drag cannot carry over to the next one.
    /// </summary>
    public void HandleTouchEnded(Finger f)
    {
        if (!checkEnable())
        {
            if (curBlock != null)
            {
                Singleton<AudioManager>.Instance.Play(Vars.soundSource.getSnd("snd_incorrect"));

                curBlock.SendMessage("resetPos");
            }
        }
        else
        {
            if (curBlock != null)
            {
                parkBlock();
            }
        }
        isEnable = false;
    }

    /// <summary>
    /// Adds the piece's getPointPos offset to its local position and tests that point against
    /// rect's bounds, edges included.
    /// </summary>
    bool isInArea()
    {
        Vector2 bv2 = curBlock.GetComponent<BLOCK>().getPointPos();
        Vector2 v2 = new Vector2(curBlock.transform.localPosition.x + bv2.x, curBlock.transform.localPosition.y + bv2.y);

        if (v2.x < rect.transform.localPosition.x || v2.x > rect.transform.localPosition.x + rect.width
            || v2.y < rect.transform.localPosition.y || v2.y > rect.transform.localPosition.y + rect.height) return false;

        return true;
    }
    void parkBlock()
    {
        // Input stays off until checkMatch ends, unless the piece lies outside the board, where
        // input is restored and the piece is sent resetPos.
        touchEnable = false;
        if (!isInArea())
        {
            touchEnable = true;

            Singleton<AudioManager>.Instance.Play(Vars.soundSource.getSnd("snd_incorrect"));

            curBlock.SendMessage("resetPos");
            curBlock = null;
            return;
        }
        Singleton<AudioManager>.Instance.Play(Vars.soundSource.getSnd("snd_drop"));

        int row = curBlock.GetComponent<BLOCK>().num.Length;
        List<Index> curBlockArr = new List<Index>();

        // Each nonzero cell of num is written at startpos plus (i, j). The cell value ends as
        // colorNum and its cube shows that colour. The written cells are collected for checkMatch.
        if (isEnable)
        {
            parkBlockCount++;
            for (int i = 0; i < row; i++)
            {
                int col = curBlock.GetComponent<BLOCK>().num[i].Length;

                for (int j = 0; j < col; j++)
                {

                    if (curBlock.GetComponent<BLOCK>().num[i][j] != 0)
                    {
                        
                        

                        grid.nums[(int)startpos.x + i, (int)startpos.y + j] = curBlock.GetComponent<BLOCK>().num[i][j];
                        grid.cubes[(int)startpos.x + i, (int)startpos.y + j].show(curBlock.GetComponent<BLOCK>().colorNum);
                        grid.nums[(int)startpos.x + i, (int)startpos.y + j] = curBlock.GetComponent<BLOCK>().colorNum;
                        curBlockArr.Add(new Index((int)startpos.x + i, (int)startpos.y + j));
                        
                    }
                }
            }
        }

        // The piece's own score is added now; line and combo bonuses come later in checkMatch.
        score += curBlock.GetComponent<BLOCK>().score;
        scoreTxt.text = score.ToString();


        if (score > Vars.bestScore)
        {
            Vars.bestScore = score;
            PlayerPrefs.SetInt("bestScore", Vars.bestScore);
            bestTxt.text = Vars.bestScore.ToString();
        }

        // Marked used so checkLose skips this piece until blockReset.
        curBlock.GetComponent<BLOCK>().used = true;
        curBlock.SetActive(false);
        curBlock = null;

        StartCoroutine(checkMatch(curBlockArr));
    }
    /// <summary>
    /// Returns an all-false array of the given length, used to mark rows or columns already counted
    /// in one checkMatch pass.
    /// </summary>
    bool [] checkArr(int num)
    {
        bool [] arr = new bool[num];
        for(int i=0; i<num; i++)
        {
            arr[i] = false;
        }
        return arr;
    }
    /// <summary>
    /// Row rr along the first index is full when all G.cols cells hold a value of 1 or more.
    /// </summary>
    bool rowCheck(int rr)
    {
        int count = 0;
        for (int i = 0; i < G.cols; i++)
        {
            if (grid.nums[rr, i] >= 1)
            {
                count++;
            }
        }
        if (count == G.cols) return true;
        return false;
    }
    /// <summary>
    /// Same test along the second index: column cc is full when all G.rows cells are 1 or more.
    /// </summary>
    bool colCheck(int cc)
    {
        int count = 0;
        for (int j = 0; j < G.rows; j++)
        {
            if (grid.nums[j, cc] >= 1)
            {
                count++;
            }
        }
        if (count == G.rows) return true;
        return false;
    }
    /// <summary>
    /// Each full row or column through a placed cell is counted once, using checkRow and checkCol.
    /// Its cells are grouped for a wave clear: group 0 holds the placed piece's cells, and group k
    /// holds cells k non-piece steps away in the scan direction. setDelNum gets 0 for piece cells,
    /// 1 and 2 for decreasing and increasing second index, and 3 and 4 for decreasing and
    /// increasing first index. Index is a struct, so Contains compares row and col values and no
    /// cell is added twice.
    /// </summary>
    IEnumerator checkMatch(List<Index>curBlockArr)
    {
        bool [] checkRow = checkArr(G.rows);
        bool[] checkCol = checkArr(G.cols);
        int correctLineCount = 0;

        List<List<Index>> arr = new List<List<Index>>();

        foreach (Index a in curBlockArr)
        {   
            int rr = a.row;
            int cc = a.col;

            // Suppose piece cell (4, 6) completes row 4. Then (4, 6) joins group 0, and the scan
            // toward lower second index puts non-piece cells (4,5), (4,4), … into groups 1, 2, ….
            // The scan upward puts (4,7), (4,8), (4,9) into groups 1, 2, 3 with code 2. Group 0
            // always exists before the scans begin.
            if (rowCheck(rr) && !checkRow[rr])
            {
                correctLineCount++;
                checkRow[rr] = true;

                if (arr.Count > 0)
                {
                    if(!arr[0].Contains(a))
                    {
                        arr[0].Add(a);
                        grid.cubes[rr, cc].setDelNum(0);
                    }
                }
                else
                {
                    List<Index> mm = new List<Index>();
                    mm.Add(a);
                    arr.Add(mm);
                    grid.cubes[rr, cc].setDelNum(0);
                }

                int tm = 0;
                for (int i = cc; i >= 0; i--)
                {
                    
                    Index b = new Index(rr, i);

                    if (curBlockArr.Contains(b))
                    {
                        if (!arr[0].Contains(b))
                        {
                            arr[0].Add(b);
                            grid.cubes[rr, i].setDelNum(0);
                        }
                    }
                    else
                    {
                        tm++;
                        if (arr.Count > tm)
                        {
                            if (!arr[tm].Contains(b))
                            {
                                arr[tm].Add(b);
                                grid.cubes[rr, i].setDelNum(1);
                            }
                        }
                        else
                        {
                            List<Index> mm = new List<Index>();
                            mm.Add(b);
                            arr.Add(mm);
                            grid.cubes[rr, i].setDelNum(1);
                        }
                    }
                    
                }
                tm = 0;
                for (int i = cc; i < G.cols; i++)
                {

                    Index b = new Index(rr, i);

                    if (curBlockArr.Contains(b))
                    {
                        if (!arr[0].Contains(b))
                        {
                            arr[0].Add(b);
                            grid.cubes[rr, i].setDelNum(0);
                        }
                    }
                    else
                    {
                        tm++;
                        if (arr.Count > tm)
                        {
                            if (!arr[tm].Contains(b))
                            {
                                arr[tm].Add(b);
                                grid.cubes[rr, i].setDelNum(2);
                            }
                        }
                        else
                        {
                            List<Index> mm = new List<Index>();
                            mm.Add(b);
                            arr.Add(mm);
                            grid.cubes[rr, i].setDelNum(2);
                        }
                    }
                }
            }


            if (colCheck(cc) && !checkCol[cc])
            {
                correctLineCount++;
                checkCol[cc] = true;

                if (arr.Count > 0)
                {
                    if(!arr[0].Contains(a))
                    {
                        arr[0].Add(a);
                        grid.cubes[rr, cc].setDelNum(0);
                    }
                }
                else
                {
                    List<Index> mm = new List<Index>();
                    mm.Add(a);
                    arr.Add(mm);
                    grid.cubes[rr, cc].setDelNum(0);
                }

                int tm = 0;
                for (int i = rr; i >= 0; i--)
                {
                    
                    Index b = new Index(i, cc);
                    if (curBlockArr.Contains(b))
                    {
                        if (!arr[0].Contains(b))
                        {
                            arr[0].Add(b);
                            grid.cubes[i, cc].setDelNum(0);
                        }
                    }
                    else
                    {
                        tm++;
                        if (arr.Count > tm)
                        {
                            if (!arr[tm].Contains(b))
                            {
                                arr[tm].Add(b);
                                grid.cubes[i, cc].setDelNum(3);
                            }
                        }
                        else
                        {
                            List<Index> mm = new List<Index>();
                            mm.Add(b);
                            arr.Add(mm);
                            grid.cubes[i, cc].setDelNum(3);
                        }
                    }
                }
                tm = 0;
                for (int i = rr; i < G.rows; i++)
                {

                    Index b = new Index(i, cc);
                    if (curBlockArr.Contains(b))
                    {
                        if (!arr[0].Contains(b))
                        {
                            arr[0].Add(b);
                            grid.cubes[i, cc].setDelNum(0);
                        }
                    }
                    else
                    {
                        tm++;
                        if (arr.Count > tm)
                        {
                            if (!arr[tm].Contains(b))
                            {
                                arr[tm].Add(b);
                                grid.cubes[i, cc].setDelNum(4);
                            }
                        }
                        else
                        {
                            List<Index> mm = new List<Index>();
                            mm.Add(b);
                            arr.Add(mm);
                            grid.cubes[i, cc].setDelNum(4);
                        }
                    }
                }
            }
        }
        // The pieces are reactivated before checkLose runs, so the loss test sees the reset set.
        if (parkBlockCount == 3)
        {
            blockReset();
        }

        // Size bonus for lines cleared by one placement: 2 gives 10, 3 gives 20, 4 gives 30, 5
        // gives 100 and 6 gives 200. Counts 2 to 5 also add a step to achievements 4 to 7.
        if (correctLineCount > 0)
        {
            Singleton<AudioManager>.Instance.Play(Vars.soundSource.getSnd("snd_correct"));

            if (correctLineCount == 2)
            {
                score += 10;
                GPGSManager.Instance.AchievementComplete(4);
            }
            if (correctLineCount == 3)
            {
                score += 20;
                GPGSManager.Instance.AchievementComplete(5);
            }
            if (correctLineCount == 4)
            {
                score += 30;
                GPGSManager.Instance.AchievementComplete(6);
            }
            if (correctLineCount == 5)
            {
                score += 100;
                GPGSManager.Instance.AchievementComplete(7);
            }
            if (correctLineCount == 6)
            {
                score += 200;
            }

            combo++;

            // Groups are cleared one every 0.02 s, so cells farther from the placed piece vanish
            // later, producing the wave.
            for(int i=0; i<arr.Count; i++)
            {
                for (int j = 0; j < arr[i].Count; j++)
                {
                    grid.resetNum(arr[i][j].row, arr[i][j].col);
                    removeBlock(arr[i][j].row, arr[i][j].col);
                }
                yield return new WaitForSeconds(0.02f);
            }

            
        }
        else
        {
            // A placement that clears no line ends the combo and only waits 0.3 s.
            combo = 0;
            yield return new WaitForSeconds(0.3f);
        }

        // The combo bonus comes first, then 10 per line. The second clearing placement in a row,
        // with 2 lines, adds 10 (size) + 10 (combo) + 20 (lines) = 40.
        if (combo > 1)
        {
            score += ((combo - 1) * 10);
        }
        score += correctLineCount * 10;

        scoreTxt.text = score.ToString();

        if (score > Vars.bestScore)
        {
            Vars.bestScore = score;
            PlayerPrefs.SetInt("bestScore", Vars.bestScore);
            bestTxt.text = Vars.bestScore.ToString();
        }

        // Input is re-enabled only here, after the clear and scoring finish.
        touchEnable = true;

        checkLose();
    }

    /// <summary>
    /// Zeroes the cell value and calls setDelNum_ori on its cube. The cube object stays in
    /// grid.cubes and is shown again by a later placement.
    /// </summary>
    void removeBlock(int x, int y)
    {
        grid.resetGrid(x, y);
        grid.cubes[x, y].setDelNum_ori();
    }

    /// <summary>
    /// The round is lost only when none of the unused pieces fits anywhere on the board.
    /// </summary>
    void checkLose()
    {
        bool enableLocation = false;
        if(!block_1.GetComponent<BLOCK>().used && enableBlock(block_1))
        {
            enableLocation = true;
        }
        if (!block_2.GetComponent<BLOCK>().used && enableBlock(block_2))
        {
            enableLocation = true;
        }
        if (!block_3.GetComponent<BLOCK>().used && enableBlock(block_3))
        {
            enableLocation = true;
        }

        if (!enableLocation)
        {
            GameLose();
        }
    }

    /// <summary>
    /// Tries every origin (i, j) where the piece's box stays inside the board; the box is sized
    /// from num's length and num[0]'s length. The piece fits when every nonzero cell lands on a 0
    /// cell. An occupied origin is skipped unless num[0][0] is 0, because a filled num[0][0] cannot
    /// sit on a taken cell. For example, a 3-row piece on 10 rows tries i from 0 to 7.
    /// </summary>
    bool enableBlock(GameObject obj)
    {
        int[][] tm = obj.GetComponent<BLOCK>().num;
        int row = tm.Length;
        int col = 0;
        if (row > 0)
        {
            col = tm[0].Length;
        }

        for (int i = 0; i < G.rows; i++)
        {
            for (int j = 0; j < G.cols; j++)
            {
                if (grid.nums[i, j] == 0 || tm[0][0] == 0)
                {
                    if (i < G.rows - row + 1 && j < G.cols - col + 1)
                    {
                        int count = 0;
                        int count2 = 0;
                        for (int k = 0; k < row; k++)
                        {
                            for (int l = 0; l < col; l++)
                            {
                                if (tm[k][l] != 0)
                                {
                                    count++;
                                    if (grid.nums[i + k, j + l] == 0) count2++;
                                }
                            }
                        }

                        if (count == count2)
                        {
                            return true;
                        }
                    }
                }
            }
        }
        return false;
    }
    /// <summary>
    /// Turns the shared panel into a game-over screen: resume is hidden, and replay and exit move
    /// to the sides. The final score goes to the leaderboard, which drops it when the user is
    /// signed out.
    /// </summary>
    void GameLose()
    {
        Singleton<AudioManager>.Instance.Play(Vars.soundSource.getSnd("snd_gameover"));

        gameEnd = true;
        resumeBtn.SetActive(false);
        replayBtn.SetActive(true);
        exitBtn.SetActive(true);

        resumeBtn.transform.localPosition = new Vector3(-240, -108, 0);
        replayBtn.transform.localPosition = new Vector3(-140, -108, 0);
        exitBtn.transform.localPosition = new Vector3(140, -108, 0);

        pauseTxt.text = "GAME\nOVER";
        panel_exit.transform.localPosition = new Vector3(0, 0, 0);

        GPGSManager.Instance.AddLeaderboardPoint(score);
    }
    /// <summary>
    /// Reuses panel_exit with all three buttons evenly spaced; isPause lets Escape resume the game.
    /// </summary>
    void pauseGame()
    {
        isPause = true;

        panel_exit.transform.localPosition = new Vector3(0, 0, 0);
        resumeBtn.SetActive(true);
        replayBtn.SetActive(true);
        exitBtn.SetActive(true);

        resumeBtn.transform.localPosition = new Vector3(-240, -108, 0);
        replayBtn.transform.localPosition = new Vector3(0, -108, 0);
        exitBtn.transform.localPosition = new Vector3(240, -108, 0);

        pauseTxt.text = "PAUSE";
    }

    void resumeGame()
    {
        isPause = false;
        panel_exit.transform.localPosition = new Vector3(0, 2000, 0);
    }

    void replayGame()
    {
        // The flags are cleared first so Escape works again in the new round.
        gameEnd = false;
        isPause = false;
        panel_exit.transform.localPosition = new Vector3(0, 2000, 0);
        for (int i = 0; i < G.cols; i++)
        {
            for (int j = 0; j < G.rows; j++)
            {
                grid.cubes[j, i].hide();
                Destroy(grid.cubes[j, i].gameObject);
                grid.nums[j, i] = 0;
            }
        }

        // The old cubes are hidden and destroyed and nums is zeroed, then init builds a fresh grid
        // and cube set.
        init();
        Singleton<AdmobManager>.Instance.ShowInterstitial();
    }


    /// <summary>
    /// Each button handler plays the click sound and runs its action 0.3 s later through Invoke,
    /// which calls the named method on this component.
    /// </summary>
    void resumeClick()
    {
        Singleton<AudioManager>.Instance.Play(Vars.soundSource.getSnd("snd_btn"));
        Invoke("resumeGame", 0.3f);
    }

    void replayClick()
    {
        Singleton<AudioManager>.Instance.Play(Vars.soundSource.getSnd("snd_btn"));
        Invoke("replayGame", 0.3f);
    }

    /// <summary>
    /// Toggles Vars.snd between 0 and 1 and saves it; any other stored value is left unchanged.
    /// Unlike the menu toggle, this does not change bgm.
    /// </summary>
    void soundClick()
    {
        Singleton<AudioManager>.Instance.Play(Vars.soundSource.getSnd("snd_btn"));
        if (Vars.snd == 0) Vars.snd = 1;
        else if (Vars.snd == 1) Vars.snd = 0;
        PlayerPrefs.SetInt("snd", Vars.snd);
        setSndBtn();
    }
    void pauseClick()
    {
        Singleton<AudioManager>.Instance.Play(Vars.soundSource.getSnd("snd_btn"));
        Invoke("pauseGame", 0.3f);
    }
    void exitClick()
    {
        Singleton<AudioManager>.Instance.Play(Vars.soundSource.getSnd("snd_btn"));
        Invoke("exit", 0.3f);
    }

    /// <summary>
    /// Requests an interstitial ad, then loads the menu scene.
    /// </summary>
    void exit()
    {
        Singleton<AdmobManager>.Instance.ShowInterstitial();
        Application.LoadLevel("menu");
    }
}

/// <summary>
/// A lazily created singleton. Its report methods return without effect while the local user is not
/// authenticated.
/// </summary>
public class GPGSManager
{
    //싱글톤
    private readonly string leaderBoardID = "YOUR_LEADERBOARD_ID";

    private static GPGSManager instance = null;

    public static GPGSManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GPGSManager();
            }
            return instance;
        }
    }
    /// <summary>
    /// One pending action to run after the next successful sign-in; a new request replaces the old
    /// one.
    /// </summary>
    UnityEngine.Events.UnityAction m_actionLoginComplete;

    /// <summary>
    /// Activates Play Games as the backend for Unity's Social API, then starts sign-in. The Social
    /// calls below rely on this having run.
    /// </summary>
    public void Init()
    {
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();
        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.Activate();

        Login();
    }


    public bool IsLogin()
    {
        return Social.localUser.authenticated;
    }

    //로그인
    public void Login()
    {

        // The pending action runs only on success and is cleared either way, so a failed sign-in
        // drops it.
        Social.localUser.Authenticate((bool success) =>
        {
            if (success)
            {
                m_actionLoginComplete?.Invoke();
            }
            m_actionLoginComplete = null;
        });
    }

    //로그아웃
    public void Logout()
    {
        PlayGamesPlatform.Instance.SignOut();
    }

    //리더보드 보기
    public void ShowLeaderBoard()
    {
        if (!Social.localUser.authenticated)
        {
            // Stores itself as the pending action, so the leaderboard opens once sign-in succeeds.
            m_actionLoginComplete = ShowLeaderBoard;
            Login();

            return;
        }

        Social.ShowLeaderboardUI();
    }

    //업적보기
    public void ShowAchievement()
    {
        if (!Social.localUser.authenticated)
        {
            m_actionLoginComplete = ShowAchievement;
            Login();

            return;
        }

        Social.ShowAchievementsUI();
    }

    //리더보드 점수 추가
    public void AddLeaderboardPoint(long value)
    {
        if (!Social.localUser.authenticated)
        {
            return;
        }

        // The result callback is empty, so a failed report is neither retried nor logged.
        Social.ReportScore(value, leaderBoardID, (bool success) => { });
    }

    //업적 갱신(단계별)
    public void AddAchievement(string achievementID, int step)
    {
        if (!Social.localUser.authenticated)
        {
            return;
        }

        // Increments an incremental achievement by step; the callback ignores the result.
        PlayGamesPlatform.Instance.IncrementAchievement(achievementID, step, (bool success) => { });
    }

    //업적 해제(원스탭)
    public void UnLockAchievement(string achievementID)
    {
        if (!Social.localUser.authenticated)
        {
            return;
        }

        // Reports 100 percent progress, which unlocks the achievement in one call.
        Social.ReportProgress(achievementID, 100.0f, (bool success) => { });
    }


    /// <summary>
    /// Indexed by AchievementComplete; the calls in GameManager use indexes 1 to 7.
    /// </summary>
    string[] m_arrayAchievementID = new string[]
    {
        "",
        "YOUR_ACHIEVEMENT_ID_1",
        "YOUR_ACHIEVEMENT_ID_2",
        "YOUR_ACHIEVEMENT_ID_3",
        "YOUR_ACHIEVEMENT_ID_4",
        "YOUR_ACHIEVEMENT_ID_5",
        "YOUR_ACHIEVEMENT_ID_6",
        "YOUR_ACHIEVEMENT_ID_7"
    };


    /// <summary>
    /// Adds one step to the achievement at index; an index outside the array throws
    /// IndexOutOfRangeException.
    /// </summary>
    public void AchievementComplete(int index)
    {
        AddAchievement(m_arrayAchievementID[index], 1);
    }
}
