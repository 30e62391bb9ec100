/*
 * Shows "+points" popups for scoring, reachable through the static myScript set in Awake. TextUp
 * reuses this object: it moves it onto the source text and fades it out while it rises.
 * TextUpClone and TextUpClone2 instead spawn copies of prefab objects at a world position
 * converted to viewport coordinates.
 */
using UnityEngine;

public class Text_Up : MonoBehaviour {


    public static Text_Up myScript;

    public GameObject MainText;
    public GameObject MainText2;
    public GameObject Clone;
    public GameObject Clone2;
	// Use this for initialization

    void Awake()
    {
        myScript = this;
    }
	void Start () {
	
	}

    void OnEnable()
    {
    }
	// Update is called once per frame
	void Update () {
	
	}
    public void TextUp(GUIText Text_Source,int Points_ToShow)
    {
        if (Text_Source != null)
        {
            // Copies the source's local x and y as its own position, so the popup appears over
            // that text.
            transform.position = new Vector3(Text_Source.transform.localPosition.x,Text_Source.transform.localPosition.y,50);
            iTween.FadeTo(this.gameObject, iTween.Hash("alpha", 1, "time", 0, "delay", 0, "easetype", iTween.EaseType.linear));
            GetComponent<GUIText>().text = "+" + Points_ToShow.ToString();

            iTween.FadeTo(this.gameObject, iTween.Hash("alpha", 0, "time", 1, "delay",0.1, "easetype", iTween.EaseType.linear));
            // Rises 0.055 in local units over 1 s as it fades.
            iTween.MoveTo(this.gameObject, iTween.Hash("y", transform.localPosition.y + 0.055f, "time", 1, "islocal", true, "delay", 0.01, "easetype", iTween.EaseType.easeOutSine));

            print("Text_Up");
        }
    }


    public void TextUpClone(GUIText Text_Source, int Points_ToShow, Vector3 Pos)
    {
        if (Text_Source != null)
        {
            // Text_Source only guards the call; the spawn point is Pos mapped to viewport space,
            // where on-screen points lie between 0 and 1.
            Clone = Instantiate(MainText, Camera.main.WorldToViewportPoint(Pos), Quaternion.identity);
            Clone.gameObject.SetActive(true);
            Clone.GetComponent<GUIText>().text = "+" + Points_ToShow;
            // The font scales with screen width; for example, 1400 / 35 gives 40. Clone holds only
            // the latest copy.
            Clone.GetComponent<GUIText>().fontSize = Screen.width / 35;

            

        }
    }


    public void TextUpClone2(GUIText Text_Source, int Points_ToShow, Vector3 Pos)
    {
        if (Text_Source != null)
        {
            Clone2 = Instantiate(MainText2, Camera.main.WorldToViewportPoint(Pos), Quaternion.identity);
            Clone2.gameObject.SetActive(true);
            // Shows +1 whatever Points_ToShow holds.
            Clone2.GetComponent<GUIText>().text = "+1";
            Clone2.GetComponent<GUIText>().fontSize = Screen.width / 35;



        }
    }
}
