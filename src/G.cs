/*
 * Static globals shared by scenes: r is the cell spacing, and rows and cols give the board size.
 */
using UnityEngine;
using Firebase.Analytics;


public class G
{
    public static int loadMap;
    public static bool viewStage;
    public static int stageNum = 1;

    public static float r = 70;
    public static int rows = 10;
    public static int cols = 10;

}
