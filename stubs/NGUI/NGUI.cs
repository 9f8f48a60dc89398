// Stand-in for the NGUI library, which is not rebuilt here: widgets keep the state that the host
// prints instead of drawing it.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public int width, height;
    public float alpha = 1;
}

public class UISprite : UIWidget
{
    public string spriteName;
}

public class UILabel : UIWidget
{
    public string text;
}

public static class NGUITools
{
    /// <summary>An instance of prefab under parent, at its local origin.</summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject child = (GameObject)Object.Instantiate(prefab);
        child.transform.parent = parent.transform;
        child.transform.localPosition = Vector3.zero;
        child.transform.localScale = Vector3.one;
        return child;
    }
}
