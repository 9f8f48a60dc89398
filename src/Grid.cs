/*
 * Stores the board as two arrays indexed [x, y]: the cube object in each cell and its value, where
 * 0 means empty. init sizes both from G.rows and G.cols and then clears them.
 */
using UnityEngine;

public class Grid : MonoBehaviour {

	public CUBE[,] cubes;
    public int[,] nums;

    int _rows;
    int _cols;


    public void init()
    {
        cubes = new CUBE[G.rows, G.cols];
        nums = new int[G.rows, G.cols];


        reset();
    }


    public void Set(int row, int col, CUBE block, int type)
    {
        cubes[row, col] = block;
        nums[row, col] = type;
    }

    public void reset()
    {
        for (int i = 0; i < G.rows; i++)
        {
            for (int j = 0; j < G.cols; j++)
            {
                cubes[i, j] = null;
                nums[i, j] = 0;
            }
        }
    }

    public void resetNum(int x, int y)
    {
        nums[x, y] = 0;
    }
    public void resetGrid(int x, int y)
    {
        nums[x, y] = 0;
    }

}

/// <summary>
/// A struct, so List&lt;Index&gt;.Contains compares row and col values, which checkMatch relies on
/// to detect cells already grouped.
/// </summary>
public struct Index
{
    public int row;
    public int col;

    public Index(int row, int col)
    {
        this.row = row;
        this.col = col;
    }
}
