// The host: plays Unity's part for the game's scripts and no more. It builds the scenes that Unity
// would load, runs frames, turns typed lines into the player's input and prints what the screen
// would show.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Host
{
    /// <summary>
    /// Each simulated frame advances the clock by 1/30 s, so Run(1) steps 30 frames.
    /// </summary>
    public const float FRAME = 1 / 30f;
    /// <summary>
    /// Each name must be a public field of SoundSource: Start looks it up with GetField, and a
    /// missing name gives null there, so SetValue throws.
    /// </summary>
    static readonly string[] CLIPS = { "snd_bgm", "snd_btn", "snd_drop", "snd_correct", "snd_incorrect", "snd_reset", "snd_gameover" };

    /// <summary>
    /// Set inside Start's Build before any scene is loaded, so the Main scene and Block can hand
    /// these prefabs to the game.
    /// </summary>
    static GameObject cube, back;

    /// <summary>
    /// Each non-blank line is echoed, run as a command, and followed by a fresh screen; the loop
    /// ends at end of input or once Application.Quit sets Engine.quit.
    /// </summary>
    static void Main(string[] args)
    {
        // Width and height are read only when at least two arguments are given; a single argument
        // is ignored and 768x1280 is used.
        Start(Path.Combine(AppContext.BaseDirectory, "playerprefs.txt"),
            args.Length > 1 ? int.Parse(args[0]) : 768, args.Length > 1 ? int.Parse(args[1]) : 1280);
        Console.WriteLine(Show());
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            // Skipping blank lines keeps Command's split from coming back empty, where w[0] would
            // throw.
            if (line.Trim().Length == 0) continue;
            Console.WriteLine("> " + line.Trim());
            Command(line);
            Console.WriteLine(Show());
        }
    }

    /// <summary>A new world on a screen of that size, with the prefs in prefsFile; the pieces come
    /// in a fixed order, so that a file of moves plays the same round each time. It loads the
    /// splash and runs one second.</summary>
    public static void Start(string prefsFile, int width, int height)
    {
        // Clears the previous world and opens the prefs file before anything else is built.
        Engine.Reset(prefsFile);
        UnityEngine.Screen.width = width;
        UnityEngine.Screen.height = height;
        UnityEngine.Random.InitState(0);
        // Engine.Prefab takes each object out of the world, so Build gives no Awake to these
        // prefabs; their copies get Awake when instantiated.
        Engine.Build(() =>
        {
            GameObject sound = new GameObject("soundSource");
            SoundSource source = sound.AddComponent<SoundSource>();
            foreach (string clip in CLIPS)
            {
                typeof(SoundSource).GetField(clip).SetValue(source, new AudioClip { name = clip });
            }
            Engine.Prefab(sound);
            cube = new GameObject("cube");
            cube.AddComponent<UISprite>();
            cube.AddComponent<CUBE>();
            Engine.Prefab(cube);
            back = new GameObject("back");
            back.AddComponent<UISprite>().spriteName = "back";
            Engine.Prefab(back);
        });
        Engine.Scene("splash", () =>
        {
            // The rename drops the "(Clone)" that Engine.Copy adds, so the object keeps the
            // prefab's name.
            Object.Instantiate(Resources.Load("soundSource", typeof(GameObject))).name = "soundSource";
            new GameObject("splash").AddComponent<Splash>();
        });
        Engine.Scene("menu", () =>
        {
            // Scene builders run inside Build, so this component's Awake waits until the builder
            // returns and sees the fields set below.
            menuManager menu = new GameObject("menu").AddComponent<menuManager>();
            menu.sndBtn = Sprite("sndBtn");
            menu.exitPanel = new GameObject("exitPanel");
            menu.bg = new GameObject("bg");
            menu.adsImg = Sprite("adsImg");
        });
        Engine.Scene("Main", () =>
        {
            GameObject obj = new GameObject("GameManager");
            GameManager game = obj.AddComponent<GameManager>();
            // Grid sits on the GameManager's own object because Drag and Show find it with
            // game.GetComponent<Grid>().
            obj.AddComponent<Grid>();
            game.bg1 = new GameObject("bg1");
            game.bg2 = new GameObject("bg2");
            game.parent = new GameObject("board");
            game.cube = cube;
            game.parent_back = new GameObject("boardBack");
            game.back = back;
            game.panel_exit = new GameObject("panel_exit");
            // The three buttons are children of panel_exit; Show lists the ones that are active.
            game.resumeBtn = Sprite("resumeBtn", game.panel_exit).gameObject;
            game.replayBtn = Sprite("replayBtn", game.panel_exit).gameObject;
            game.exitBtn = Sprite("exitBtn", game.panel_exit).gameObject;
            game.rect = Sprite("rect");
            game.block_1 = Block(1);
            game.block_2 = Block(2);
            game.block_3 = Block(3);
            game.scoreTxt = new GameObject("scoreTxt").AddComponent<UILabel>();
            game.bestTxt = new GameObject("bestTxt").AddComponent<UILabel>();
            game.pauseTxt = Sprite("pauseTxt", game.panel_exit).gameObject.AddComponent<UILabel>();
            game.sndBtn = Sprite("sndBtn");
        });
        // The splash is only requested here; Engine.Frame builds it at the end of the first frame
        // of the Run below.
        Application.LoadLevel("splash");
        Run(1);
    }

    static UISprite Sprite(string name, GameObject parent = null)
    {
        GameObject obj = new GameObject(name);
        // Without a parent the sprite stays a root object.
        if (parent != null) obj.transform.parent = parent.transform;
        return obj.AddComponent<UISprite>();
    }

    // The three slots below the board.
    static GameObject Block(int n)
    {
        GameObject obj = new GameObject("block_" + n);
        // Slots 1, 2 and 3 land at x = -230, 0 and 230 with y = -520. The position is set before
        // BLOCK.Awake saves it as the slot position, since Awake is deferred until the builder
        // returns.
        obj.transform.localPosition = new Vector3(-230 + (n - 1) * 230, -520, 0);
        // This is the prefab set by Start's Build, which runs before this scene can load.
        obj.AddComponent<BLOCK>().cube = cube;
        return obj;
    }

    public static void Run(float seconds)
    {
        // The frame count is seconds / FRAME rounded: 1 s gives 30 frames, 0.5 s gives 15, and
        // 0.01 s gives none. The loop stops early once quit is set.
        for (int i = 0; i < Math.Round(seconds / FRAME) && !Engine.quit; i++) Engine.Frame(FRAME);
    }

    /// <summary>One typed command, then one second of frames.</summary>
    public static void Command(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // The menu manager is looked up first. Where neither manager exists, manager is null, and
        // only "key escape" and "wait" can succeed.
        MonoBehaviour manager = (MonoBehaviour)(Object.FindObjectOfType(typeof(menuManager)) ?? Object.FindObjectOfType(typeof(GameManager)));
        // The word after "tap" must name a method the manager's type has, public or not. Any other
        // word falls through to "not a command".
        if (w[0] == "tap" && w.Length == 2 && manager?.GetType().GetMethod(w[1], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) != null)
        {
            manager.SendMessage(w[1]);
        }
        else if (w[0] == "drag" && w.Length == 4 && manager is GameManager game) Drag(game, int.Parse(w[1]), int.Parse(w[2]), int.Parse(w[3]));
        else if (line.Trim() == "key escape")
        {
            // The key is down for this one frame only, because Engine.Frame resets keyDown at its
            // end.
            Input.keyDown = KeyCode.Escape;
            Engine.Frame(FRAME);
        }
        else if (w[0] == "wait" && w.Length == 2) Run(float.Parse(w[1]));
        else Console.WriteLine("not a command here: " + line.Trim());
        // Every line, rejected or not, is followed by a second of frames, so timed effects settle
        // before the screen is printed.
        Run(1);
    }

    /// <summary>Presses piece n, moves it until its num[0][0] cell lies over board cell (x, y),
    /// holds it there a frame and releases it.</summary>
    static void Drag(GameManager game, int n, int x, int y)
    {
        // ElementAtOrDefault gives null for any n outside 1 to 3, so such a number is reported as
        // not offered instead of throwing.
        GameObject piece = new[] { game.block_1, game.block_2, game.block_3 }.ElementAtOrDefault(n - 1);
        if (piece == null || !piece.activeSelf)
        {
            Console.WriteLine("piece " + n + " is not offered");
            return;
        }
        BLOCK block = piece.GetComponent<BLOCK>();
        // The finger is placed addY below the piece's position, the same offset the target below
        // uses, so the piece stays addY above the finger at both ends of the drag.
        Vector3 from = ToScreen(piece.transform.localPosition.x, piece.transform.localPosition.y - block.addY);
        Input.mousePosition = from;
        Input.mouseButton = true;
        // The frame after the press lets the selection take effect before getPointPos is read,
        // since its result scales with localScale.
        game.SendMessage("selectBlock", piece);
        Engine.Frame(FRAME);
        Vector3 origin = game.GetComponent<Grid>().cubes[0, 0].transform.localPosition;
        Vector2 p = block.getPointPos();
        // BLOCK.Update adds p to localPosition to find the cell, so the target is the cell
        // position minus p. For a piece three columns wide at scale 1, p.x = -G.r, and x = 2 needs
        // localPosition.x = origin.x + 3·G.r.
        Vector3 to = ToScreen(origin.x + x * G.r - p.x, origin.y + y * G.r - p.y - block.addY);
        // Five equal steps, one frame each; the fifth lands exactly on the target.
        for (int i = 1; i <= 5; i++)
        {
            Input.mousePosition = new Vector3(from.x + (to.x - from.x) * i / 5, from.y + (to.y - from.y) * i / 5, 0);
            Engine.Frame(FRAME);
        }
        // One more frame at the target so BLOCK.Update checks the final cell before the release.
        Engine.Frame(FRAME);
        Input.mouseButton = false;
        // mouseButtonUp lasts only this frame, because Engine.Frame clears it at the end.
        Input.mouseButtonUp = true;
        Engine.Frame(FRAME);
    }

    // The inverse of GameManager.HandleTouchMoved: UI units centred on the screen to pixels.
    static Vector3 ToScreen(float x, float y)
    {
        // On a 768x1280 screen the scale is 1, so slot 1's press point (-230, -620) maps to pixel
        // (154, 20).
        float scale = UnityEngine.Screen.height / 1280f;
        return new Vector3(x * scale + UnityEngine.Screen.width / 2f, y * scale + UnityEngine.Screen.height / 2f, 0);
    }

    /// <summary>What the screen shows, as text.</summary>
    public static string Show()
    {
        string text = "== " + Engine.scene;
        if (Object.FindObjectOfType(typeof(menuManager)) is menuManager menu)
        {
            // The exit panel counts as shown when its x position is 0.
            text += "\nsound button: " + menu.sndBtn.spriteName + "  ad: " + menu.adsImg.spriteName
                + "  exit panel: " + (menu.exitPanel.transform.localPosition.x == 0 ? "shown" : "hidden");
        }
        if (Object.FindObjectOfType(typeof(GameManager)) is GameManager game)
        {
            text += "\nscore: " + game.scoreTxt.text + "  best: " + game.bestTxt.text + "  sound button: " + game.sndBtn.spriteName;
            // The pause panel counts as shown only when its y position is 0.
            if (game.panel_exit.transform.localPosition.y == 0)
            {
                text += "\npanel: " + game.pauseTxt.text.Replace("\n", " ") + " with "
                    + string.Join(", ", new[] { game.resumeBtn, game.replayBtn, game.exitBtn }.Where(b => b.activeSelf).Select(b => b.name));
            }
            CUBE[,] cells = game.GetComponent<Grid>().cubes;
            // y runs from high to low, so the first printed row is the top of the board.
            for (int y = G.cols - 1; y >= 0; y--)
            {
                text += "\n" + new string(Enumerable.Range(0, G.rows).Select(x => Cell(cells[x, y])).ToArray());
            }
            foreach (GameObject piece in new[] { game.block_1, game.block_2, game.block_3 }.Where(b => b.activeSelf))
            {
                int[][] num = piece.GetComponent<BLOCK>().num;
                float alpha = Object.FindObjectsOfType(typeof(UISprite)).Cast<UISprite>().First(s => s.transform.parent == piece.transform).alpha;
                // Rows are printed top down and joined by '/'. The piece { {1,1}, {1,0} } prints
                // "#./##".
                text += "\n" + piece.name + " (alpha " + alpha + "): " + string.Join("/", Enumerable.Range(0, num[0].Length).Reverse()
                    .Select(j => new string(num.Select(column => column[j] != 0 ? '#' : '.').ToArray())));
            }
        }
        return text;
    }

    static char Cell(CUBE cube)
    {
        UISprite sprite = cube.GetComponent<UISprite>();
        if (sprite.alpha == 0) return '.';
        // An invisible cell prints '.', a clearing cell prints '*', and any other cell prints the
        // last character of "block_" + colour, which is the colour digit 1 to 9.
        return sprite.spriteName.StartsWith("block_del") ? '*' : sprite.spriteName[sprite.spriteName.Length - 1];
    }
}
