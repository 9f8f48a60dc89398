/*
 * Runs the example game end to end through the Play helpers: every test starts a fresh world with
 * its own prefs file, drives it with Host.Run and Host commands (tap, drag, key, wait), and checks
 * the scene name, the text Host.Show draws, the log Play.Said returns, saved PlayerPrefs and what
 * the Play Games platform recorded. Offer and Fill force the pieces and the board, so placement
 * and scoring come out the same on every run. Said empties what it returns, so calling it just
 * before an action leaves only that action's output for the next check.
 */
using System.IO;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;

/// <summary>One test a job, through the example's scenes, then the rules these rest on.</summary>
public class GameTests
{
    [Fact]
    public void StartUpSignsInStartsAdsAndAnalyticsThenShowsTheMenuAfterThreeSeconds()
    {
        // Start alone, with no time run yet, already prints the sign-in, the interstitial request
        // and the analytics start-ups.
        Play.Start();
        string said = Play.Said();
        foreach (string start in new[] { "[play games] signed in", "[ads] interstitial YOUR_ADMOB_INTERSTITIAL_ID requested",
            "[flurry] session started", "[gameanalytics] initialized", "[toast] activation" })
        {
            Assert.Contains(start, said);
        }
        // The splash is still up 1.9 seconds in and gone 0.2 seconds later, which pins the scene
        // change between the two.
        Host.Run(1.9f);
        Assert.Equal("splash", Engine.scene);
        Host.Run(0.2f);
        Assert.Equal("menu", Engine.scene);
    }

    [Fact]
    public void TheMenuSoundButtonIsSavedSwapsItsSpriteAndMutes()
    {
        Play.ToMenu();
        Assert.Contains("sound button: bt_sound_01", Host.Show());
        // Tapping sndClick swaps the sprite and mutes the looping music, and the rank tap after it
        // plays no sound.
        Host.Command("tap sndClick");
        Assert.Contains("sound button: bt_sound_02", Host.Show());
        Assert.Contains("[sound] snd_bgm muted", Play.Said());
        Host.Command("tap rankClick");
        Assert.DoesNotContain("[sound] play", Play.Said());

        // Restarting on the same prefs file has to bring back the muted state, so the button
        // starts on bt_sound_02 and the next tap unmutes.
        Play.ToMenu(Play.Prefs);
        Assert.Contains("sound button: bt_sound_02", Host.Show());
        Host.Command("tap sndClick");
        Assert.Contains("sound button: bt_sound_01", Host.Show());
        Assert.Contains("[sound] snd_bgm unmuted", Play.Said());
    }

    [Fact]
    public void TheReviewAndAdLinksOpenAndTheAdKeepsRotating()
    {
        Play.ToMenu();
        // Clears the start-up log, so only the URLs from the two taps are counted below.
        Play.Said();
        Host.Command("tap reviewClick");
        Host.Command("tap clickAd");
        string[] urls = Play.Said().Split('\n').Where(l => l.StartsWith("[open url] market://details?id=")).ToArray();
        Assert.Equal(2, urls.Length);
        Assert.NotEqual(urls[0], urls[1]);
        Host.Command("wait 20");
        Assert.Contains("ad: ad_1", Host.Show());
    }

    [Fact]
    public void EscapeShowsTheExitPanelCancelHidesItAndExitQuits()
    {
        Play.ToMenu();
        Host.Command("key escape");
        Assert.Contains("exit panel: shown", Host.Show());
        Host.Command("tap exitCancel");
        Assert.Contains("exit panel: hidden", Host.Show());
        Host.Command("key escape");
        Assert.Contains("exit panel: shown", Host.Show());
        Host.Command("key escape");
        Assert.Contains("exit panel: hidden", Host.Show());
        Host.Command("tap exitGame");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void PlayOpensARoundWithAnEmptyBoardTheSavedBestAndThreePieces()
    {
        string prefs = Path.GetTempFileName();
        // Written as the key=value lines PlayerPrefs.Open parses; entering the game adds one to
        // playTime, giving the 6 checked below.
        File.WriteAllText(prefs, "bestScore=42\nplayTime=5\n");
        GameManager game = Play.ToGame(prefs);
        Assert.Equal("Main", Engine.scene);
        Assert.Equal("0", game.scoreTxt.text);
        Assert.Equal("42", game.bestTxt.text);
        Assert.All(game.Board().nums.Cast<int>(), n => Assert.Equal(0, n));
        // The lines of Show after the first two are the ten board rows, each drawn as ten dots
        // when empty.
        Assert.DoesNotContain(Host.Show().Split('\n').Skip(2).Take(10), row => row != "..........");
        Assert.True(game.block_1.activeSelf && game.block_2.activeSelf && game.block_3.activeSelf);
        Assert.Equal(6, PlayerPrefs.GetInt("playTime"));
        Assert.Equal(new[] { 1, 1, 1 }, new[] { 1, 2, 3 }.Select(i => PlayGamesPlatform.Instance.steps["YOUR_ACHIEVEMENT_ID_" + i]));
    }

    [Fact]
    public void AGoodDropPlacesAndScoresABadOneGoesBack()
    {
        GameManager game = Play.ToGame();
        // Offer's inner arrays run along the second index: one array of two cells dropped at (2,
        // 3) fills (2, 3) and (2, 4) and scores 2, one a cell.
        game.Offer(1, new[] { 1, 1 });
        game.Offer(2, Play.ONE);
        Host.Command("drag 1 2 3");
        Assert.NotEqual(0, game.Board().nums[2, 3]);
        Assert.NotEqual(0, game.Board().nums[2, 4]);
        Assert.Equal("2", game.scoreTxt.text);
        Assert.False(game.block_1.activeSelf);

        Vector3 slot = game.block_2.transform.localPosition;
        Play.Said();
        // (2, 4) is taken, so the single cell is refused: the error sound plays and piece 2
        // returns to its tray slot at half scale, with the score and the board unchanged.
        Host.Command("drag 2 2 4");
        Assert.Contains("[sound] play snd_incorrect", Play.Said());
        Assert.True(game.block_2.activeSelf);
        Assert.Equal(slot, game.block_2.transform.localPosition);
        Assert.Equal(0.5f, game.block_2.transform.localScale.x);
        Assert.Equal("2", game.scoreTxt.text);
        Assert.Equal(2, game.Board().nums.Cast<int>().Count(n => n != 0));
    }

    [Fact]
    public void FullLinesClearWithTheirBonusesAndComboAndTheBestIsSaved()
    {
        GameManager game = Play.ToGame();
        // Fills x = 0 and y = 0 except the origin (18 cells) and y = 5 from x = 2 up (8 cells);
        // one cell at (0, 0) then completes both lines, clearing 19 cells and leaving the 8.
        game.Fill((x, y) => (x == 0) != (y == 0) || (y == 5 && x >= 2));
        game.Offer(1, Play.ONE);
        game.Offer(2, new[] { 1 }, new[] { 1 });
        Host.Command("drag 1 0 0");
        // 1 for the piece, 10 for two lines at once, 10 a line.
        Assert.Equal("31", game.scoreTxt.text);
        Assert.Equal(0, game.Board().nums.Cast<int>().Count(n => n != 0) - 8);
        Assert.Contains("..........", Host.Show().Split('\n')[11]);

        // The piece of two arrays at (0, 5) fills (0, 5) and (1, 5), the last gaps in y = 5, so
        // that line clears and the board is left empty.
        Host.Command("drag 2 0 5");
        // 2 for the piece, 10 for the line, 10 for the second clearing drop in a row.
        Assert.Equal("53", game.scoreTxt.text);
        Assert.Equal(0, game.Board().nums.Cast<int>().Sum());
        // 53 beats the best of 0 that a fresh prefs file gives, so both the label and bestScore
        // change.
        Assert.Equal("53", game.bestTxt.text);
        Assert.Equal(53, PlayerPrefs.GetInt("bestScore"));
    }

    [Fact]
    public void TheRoundIsLostWhenNoPieceFitsAndTheScoreGoesToTheLeaderboard()
    {
        GameManager game = Play.ToGame();
        // Only cells whose x + y is a multiple of 5 are left empty, plus (9, 9); neighbours differ
        // in x + y by one, so none of these cells touch. Once the single cell takes (9, 9), no
        // piece of two cells fits and the round ends.
        game.Fill((x, y) => (x + y) % 5 != 0 && (x, y) != (9, 9));
        game.Offer(1, Play.ONE);
        game.Offer(2, new[] { 1, 1 });
        game.Offer(3, new[] { 1 }, new[] { 1 });
        Host.Command("drag 1 9 9");
        Assert.Contains("panel: GAME OVER with replayBtn, exitBtn", Host.Show());
        Assert.Equal(new long[] { 1 }, PlayGamesPlatform.Instance.scores["YOUR_LEADERBOARD_ID"]);
        // Escape leaves the game-over panel up, whereas below it closes the pause panel.
        Host.Command("key escape");
        Assert.Contains("panel: GAME OVER", Host.Show());
    }

    [Fact]
    public void PauseResumeReplayAndExitToTheMenu()
    {
        GameManager game = Play.ToGame();
        Host.Command("tap pauseClick");
        Assert.Contains("panel: PAUSE with resumeBtn, replayBtn, exitBtn", Host.Show());
        Host.Command("tap resumeClick");
        Assert.DoesNotContain("panel:", Host.Show());
        Host.Command("key escape");
        Assert.Contains("panel: PAUSE", Host.Show());
        Host.Command("key escape");
        Assert.DoesNotContain("panel:", Host.Show());

        game.Offer(1, Play.ONE);
        Host.Command("drag 1 4 4");
        Play.Said();
        Host.Command("tap replayClick");
        Assert.Contains("[ads] interstitial YOUR_ADMOB_INTERSTITIAL_ID shown", Play.Said());
        Assert.Equal("0", game.scoreTxt.text);
        Assert.All(game.Board().nums.Cast<int>(), n => Assert.Equal(0, n));
        Assert.DoesNotContain(Host.Show().Split('\n').Skip(2).Take(10), row => row != "..........");
        // A fresh prefs file counts 1 for entering the game and 1 for the replay.
        Assert.Equal(2, PlayerPrefs.GetInt("playTime"));

        Host.Command("tap exitClick");
        Assert.Contains("[ads] interstitial YOUR_ADMOB_INTERSTITIAL_ID shown", Play.Said());
        Assert.Equal("menu", Engine.scene);
    }

    [Fact]
    public void TheGameSoundButtonMutesTheEffects()
    {
        Play.ToGame();
        Assert.Contains("sound button: bt_sound_01", Host.Show());
        // The game's own sound button saves snd = 1, and after that the pause tap prints no sound
        // at all.
        Host.Command("tap soundClick");
        Assert.Contains("sound button: bt_sound_02", Host.Show());
        Assert.Equal(1, PlayerPrefs.GetInt("snd"));
        Play.Said();
        Host.Command("tap pauseClick");
        Assert.DoesNotContain("[sound]", Play.Said());
    }

    [Fact]
    public void APieceReachingPastTheEdgeIsRefused()
    {
        GameManager game = Play.ToGame();
        game.Offer(1, new[] { 1 }, new[] { 1 });
        // The second array would land at x = 10, past the last index, 9, that the other tests use,
        // so the drop is refused and nothing is written.
        Host.Command("drag 1 9 0");
        Assert.True(game.block_1.activeSelf);
        Assert.All(game.Board().nums.Cast<int>(), n => Assert.Equal(0, n));
    }

    [Fact]
    public void ACornerWithAnEmptyFirstCellFitsOverAFilledOrigin()
    {
        GameManager game = Play.ToGame();
        // Near the origin, (0, 0) stays filled while (0, 1), (1, 0) and (1, 1) are empty;
        // elsewhere only the x + y = 5, 10 and 15 diagonals are empty. The 2x2 square fits
        // nowhere, but piece 2 fits at the origin because its 0 cell there need not be empty, so
        // the round goes on.
        game.Fill((x, y) => !(((x + y) % 5 == 0 && (x, y) != (0, 0)) || x + y == 1 || (x, y) == (1, 1)));
        game.Offer(1, Play.ONE);
        game.Offer(2, new[] { 0, 1 }, new[] { 1, 1 });
        game.Offer(3, new[] { 1, 1 }, new[] { 1, 1 });
        Host.Command("drag 1 5 5");
        Assert.NotEqual(0, game.Board().nums[5, 5]);
        Assert.DoesNotContain("GAME OVER", Host.Show());
    }

    [Fact]
    public void ANewSetIsOfferedAfterThreeDrops()
    {
        GameManager game = Play.ToGame();
        // Three single cells use up the set: the first two pieces stay hidden until the third
        // drop, and then all three slots are shown again with unused pieces.
        for (int n = 1; n <= 3; n++)
        {
            game.Offer(n, Play.ONE);
        }
        Host.Command("drag 1 0 0");
        Host.Command("drag 2 2 0");
        Assert.False(game.block_1.activeSelf || game.block_2.activeSelf);
        Host.Command("drag 3 4 0");
        Assert.True(game.block_1.activeSelf && game.block_2.activeSelf && game.block_3.activeSelf);
        Assert.DoesNotContain(new[] { game.block_1, game.block_2, game.block_3 }, b => b.GetComponent<BLOCK>().used);
    }
}
