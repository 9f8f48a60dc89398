using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One of the three offered pieces. num[i][j] is the cell i columns right of and j rows above
/// num[0][0], so GameManager places it on board cell (x + i, y + j). The piece waits in its slot at
/// slot size and is dragged at full size.
/// </summary>
public class BLOCK : MonoBehaviour
{
    public GameObject cube;

    public int[][] num;
    public int colorNum;
    public int score;
    public bool used;
    // The piece is lifted this far above the finger so it isn't hidden under it.
    public float addY = 100.0f;

    readonly float SLOT_SCALE = 0.5f;

    Vector3 slotPos;
    bool dragging;
    GameManager gameManager;
    List<GameObject> cells = new List<GameObject>();

    // The usual shapes: lines of 1 to 5 both ways, the 2x2 and 3x3 squares, the four 3-cell
    // corners in 2x2 and the four 5-cell corners in 3x3. COLORS gives each its colour.
    static readonly int[][][] SHAPES =
    {
        new int[][] { new[] { 1 } },
        new int[][] { new[] { 1 }, new[] { 1 } },
        new int[][] { new[] { 1 }, new[] { 1 }, new[] { 1 } },
        new int[][] { new[] { 1 }, new[] { 1 }, new[] { 1 }, new[] { 1 } },
        new int[][] { new[] { 1 }, new[] { 1 }, new[] { 1 }, new[] { 1 }, new[] { 1 } },
        new int[][] { new[] { 1, 1 } },
        new int[][] { new[] { 1, 1, 1 } },
        new int[][] { new[] { 1, 1, 1, 1 } },
        new int[][] { new[] { 1, 1, 1, 1, 1 } },
        new int[][] { new[] { 1, 1 }, new[] { 1, 1 } },
        new int[][] { new[] { 1, 1, 1 }, new[] { 1, 1, 1 }, new[] { 1, 1, 1 } },
        new int[][] { new[] { 1, 1 }, new[] { 1, 0 } },
        new int[][] { new[] { 1, 1 }, new[] { 0, 1 } },
        new int[][] { new[] { 1, 0 }, new[] { 1, 1 } },
        new int[][] { new[] { 0, 1 }, new[] { 1, 1 } },
        new int[][] { new[] { 1, 1, 1 }, new[] { 1, 0, 0 }, new[] { 1, 0, 0 } },
        new int[][] { new[] { 1, 1, 1 }, new[] { 0, 0, 1 }, new[] { 0, 0, 1 } },
        new int[][] { new[] { 1, 0, 0 }, new[] { 1, 0, 0 }, new[] { 1, 1, 1 } },
        new int[][] { new[] { 0, 0, 1 }, new[] { 0, 0, 1 }, new[] { 1, 1, 1 } },
    };
    static readonly int[] COLORS = { 1, 2, 3, 4, 5, 2, 3, 4, 5, 6, 7, 8, 8, 8, 8, 9, 9, 9, 9 };

    void Awake()
    {
        slotPos = transform.localPosition;
    }

    /// <summary>
    /// Offers a new random piece in the slot. Its score is its number of cells.
    /// </summary>
    public void reset()
    {
        int k = Random.Range(0, SHAPES.Length);
        num = SHAPES[k];
        colorNum = COLORS[k];
        score = 0;
        used = false;

        foreach (GameObject cell in cells)
        {
            Destroy(cell);
        }
        cells.Clear();
        for (int i = 0; i < num.Length; i++)
        {
            for (int j = 0; j < num[i].Length; j++)
            {
                if (num[i][j] == 0) continue;

                GameObject cell = NGUITools.AddChild(gameObject, cube);
                cell.transform.localPosition = new Vector3((i - (num.Length - 1) / 2.0f) * G.r, (j - (num[0].Length - 1) / 2.0f) * G.r, 0);
                cell.GetComponent<CUBE>().show(colorNum);
                cells.Add(cell);
                score++;
            }
        }
        resetPos();
    }

    public void setAlpha(float a)
    {
        foreach (GameObject cell in cells)
        {
            cell.GetComponent<UISprite>().alpha = a;
        }
    }

    /// <summary>
    /// The offset from localPosition to the centre of the num[0][0] cell, at the current scale.
    /// </summary>
    public Vector2 getPointPos()
    {
        return new Vector2(-(num.Length - 1) / 2.0f * G.r * transform.localScale.x,
            -(num[0].Length - 1) / 2.0f * G.r * transform.localScale.y);
    }

    void selected()
    {
        transform.localScale = Vector3.one;
        dragging = true;
    }

    void resetPos()
    {
        dragging = false;
        transform.localPosition = slotPos;
        transform.localScale = new Vector3(SLOT_SCALE, SLOT_SCALE, 1);
        setAlpha(1.0f);
    }

    /// <summary>
    /// While dragged, the board cell whose centre is nearest the num[0][0] cell is checked every
    /// frame. Cell (x, y) lies x cells right of and y cells above cell (0, 0).
    /// </summary>
    void Update()
    {
        if (!dragging) return;

        if (gameManager == null)
        {
            gameManager = FindObjectOfType(typeof(GameManager)) as GameManager;
        }
        Vector3 origin = gameManager.GetComponent<Grid>().cubes[0, 0].transform.localPosition;
        Vector2 p = getPointPos();
        int x = (int)System.Math.Round((transform.localPosition.x + p.x - origin.x) / G.r);
        int y = (int)System.Math.Round((transform.localPosition.y + p.y - origin.y) / G.r);
        gameManager.checkEnableBlock(x, y);
    }
}
