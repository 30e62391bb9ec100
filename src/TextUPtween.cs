/*
 * Plays a one-shot rise-and-fade on this text when it starts, then destroys it after 5 s. Is_Pos1
 * wins if both flags are set; with neither set, nothing plays and nothing is destroyed.
 */
using UnityEngine;

public class TextUPtween : MonoBehaviour {

    public bool Is_Pos1;
    public bool Is_Pos2;
	// Use this for initialization
	void Start () {
        if (Is_Pos1)
        {
            TextUp1Pos();
        }else if (Is_Pos2)
        {
            TextUp2Pos();
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void TextUp1Pos()
    {
        // The zero-time fade makes the text fully opaque first; the second fade then clears it
        // over 0.5 s, starting after 0.5 s.
        iTween.FadeTo(this.gameObject, iTween.Hash("alpha", 1, "time", 0, "delay", 0, "easetype", iTween.EaseType.linear));

        iTween.FadeTo(this.gameObject, iTween.Hash("alpha", 0, "time", 0.5, "delay",0.5, "easetype", iTween.EaseType.linear));
        // Rises 0.5 above its starting y over 1.5 s while it fades.
        iTween.MoveTo(this.gameObject, iTween.Hash("y", gameObject.transform.position.y + 0.5f, "time", 1.5, "islocal", true, "delay", 0.01, "easetype", iTween.EaseType.easeOutSine));
        Destroy(this.gameObject, 5);
    }

    void TextUp2Pos()
    {
        iTween.FadeTo(this.gameObject, iTween.Hash("alpha", 1, "time", 0, "delay", 0, "easetype", iTween.EaseType.linear));
        
        iTween.FadeTo(this.gameObject, iTween.Hash("alpha", 0, "time", 0.5, "delay",0.5, "easetype", iTween.EaseType.linear));
        // Unlike TextUp1Pos, this moves to the fixed local point (0.405, 0.925) over 1 s.
        iTween.MoveTo(this.gameObject, iTween.Hash("x", 0.405, "y", 0.925, "time", 1, "islocal", true, "delay", 0.01, "easetype", iTween.EaseType.easeOutSine));
        Destroy(this.gameObject, 5);
    }

}
