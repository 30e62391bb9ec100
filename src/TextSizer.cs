/*
 * Sets each listed GUIText's font size from the screen width in Start; for example, 1080 / 30
 * gives 36 by integer division, so Value must be nonzero.
 */
using UnityEngine;

public class TextSizer : MonoBehaviour
{

    public GUIText[] Texts;
    int ScreenWidth;
    public int Value;
    void Awake()
    {
        ScreenWidth = Screen.width;
    }
    // Use this for initialization
    void Start()
    {

        for (int i = 0; i < Texts.Length; i++)
        {
            Texts[i].fontSize = ScreenWidth / Value;
        }
    }
}
