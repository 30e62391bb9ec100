/*
 * Holds up to five target text slots on a panel, reachable through the static myScript set in
 * Awake. Callers fill a slot through the matching LoadText method, which also dims that slot's
 * panel. SetPanelPos shifts the panel horizontally according to how many targets are shown.
 */
using UnityEngine;

public class TextForTargets : MonoBehaviour {


    public static TextForTargets myScript;
    public GUIText[] Text_Targets;
    public GUITexture[] Tex_Panels;
    public Texture[] Icons;
    public GameObject PanelObj;

    void Awake()
    {
        myScript = this;
    }
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Larger counts move the panel further left, from x 0.16 for one target to 0 for five; any
    /// other count leaves it where it is.
    /// </summary>
    public void SetPanelPos(int Count)
    {
        switch (Count)
         {
             case 1:
                 PanelObj.transform.localPosition = new Vector3(0.16f, PanelObj.transform.localPosition.y, PanelObj.transform.localPosition.z); 
                 break;
             case 2:

                 PanelObj.transform.localPosition = new Vector3(0.129f, PanelObj.transform.localPosition.y, PanelObj.transform.localPosition.z); break;
             case 3:

                 PanelObj.transform.localPosition = new Vector3(0.09f, PanelObj.transform.localPosition.y, PanelObj.transform.localPosition.z); break;
             case 4:

                 PanelObj.transform.localPosition = new Vector3(0.04f, PanelObj.transform.localPosition.y, PanelObj.transform.localPosition.z); break;
             case 5:

                 PanelObj.transform.localPosition = new Vector3(0f, PanelObj.transform.localPosition.y, PanelObj.transform.localPosition.z); break;
         }
    }
    /// <summary>
    /// LoadText1 to LoadText5 map to array indices 0 to 4, so both arrays need at least as many
    /// entries as the highest slot called.
    /// </summary>
    public void LoadText1(string TextToLoad)
    {
        Text_Targets[0].text = TextToLoad;
        // Tints the slot's panel mid-grey at half opacity.
        Tex_Panels[0].GetComponent<GUITexture>().color = new Color(0.5f,0.5f,0.5f,0.5f);
    }

    public void LoadText2(string TextToLoad)
    {
        Text_Targets[1].text = TextToLoad;
        Tex_Panels[1].GetComponent<GUITexture>().color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
    }

    public void LoadText3(string TextToLoad)
    {
        Text_Targets[2].text = TextToLoad;
        Tex_Panels[2].GetComponent<GUITexture>().color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
    }

    public void LoadText4(string TextToLoad)
    {
        Text_Targets[3].text = TextToLoad;
        Tex_Panels[3].GetComponent<GUITexture>().color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
    }

    public void LoadText5(string TextToLoad)
    {
        Text_Targets[4].text = TextToLoad;
        Tex_Panels[4].GetComponent<GUITexture>().color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
    }
}
