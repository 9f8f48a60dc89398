using UnityEngine;

/// <summary>
/// One cell of the board or of an offered piece. Its sprite shows the piece colour; an empty cell
/// is not drawn, so the background tile under it shows.
/// </summary>
public class CUBE : MonoBehaviour
{
    /// <summary>
    /// Type 0 shows the cell empty. Any other type is shown as that piece colour.
    /// </summary>
    public void setNum(int type)
    {
        if (type == 0)
        {
            GetComponent<UISprite>().alpha = 0.0f;
        }
        else show(type);
    }

    public void show(int colorNum)
    {
        GetComponent<UISprite>().spriteName = "block_" + colorNum;
        GetComponent<UISprite>().alpha = 1.0f;
    }

    public void hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Marks the cell as part of a clearing line. n is the direction of the clearing wave: 0 the
    /// placed cells, 1 and 2 toward lower and higher columns, 3 and 4 toward lower and higher rows.
    /// </summary>
    public void setDelNum(int n)
    {
        GetComponent<UISprite>().spriteName = "block_del_" + n;
    }

    /// <summary>
    /// Clears the marked cell, which shows empty again.
    /// </summary>
    public void setDelNum_ori()
    {
        setNum(0);
    }
}
