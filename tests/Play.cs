using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the example's host on a fresh world and reads what it printed.</summary>
static class Play
{
    static StringWriter output;

    public static string Prefs;

    /// <summary>A fresh world with its own prefs file, or with prefs, which it keeps.</summary>
    public static void Start(string prefs = null)
    {
        Prefs = prefs ?? Path.GetTempFileName();
        output = new StringWriter();
        Console.SetOut(output);
        Host.Start(Prefs, 768, 1280);
    }

    public static void ToMenu(string prefs = null)
    {
        Start(prefs);
        Host.Run(3);
    }

    public static GameManager ToGame(string prefs = null)
    {
        ToMenu(prefs);
        Host.Command("tap playGame");
        return (GameManager)UnityEngine.Object.FindObjectOfType(typeof(GameManager));
    }

    /// <summary>What was printed since the last call.</summary>
    public static string Said()
    {
        string said = output.ToString();
        output.GetStringBuilder().Clear();
        return said;
    }

    public static Grid Board(this GameManager game)
    {
        return game.GetComponent<Grid>();
    }

    /// <summary>Offers shape as piece n instead of the random one.</summary>
    public static void Offer(this GameManager game, int n, params int[][] shape)
    {
        BLOCK block = new[] { game.block_1, game.block_2, game.block_3 }[n - 1].GetComponent<BLOCK>();
        block.num = shape;
        block.score = shape.Sum(column => column.Count(c => c != 0));
    }

    /// <summary>Fills every cell (x, y) for which filled says so.</summary>
    public static void Fill(this GameManager game, Func<int, int, bool> filled)
    {
        for (int x = 0; x < G.rows; x++)
        {
            for (int y = 0; y < G.cols; y++)
            {
                if (!filled(x, y)) continue;
                game.Board().nums[x, y] = 1;
                game.Board().cubes[x, y].show(1);
            }
        }
    }

    public static readonly int[][] ONE = { new[] { 1 } };
}
