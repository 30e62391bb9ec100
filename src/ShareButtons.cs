/*
 * On each left-button press, checks which of four GUITexture buttons contain the pointer; only a
 * hit on Btn_Fb calls a share action, and the others only print.
 */
using UnityEngine;

public class ShareButtons : MonoBehaviour {


    public GUITexture Btn_Fb;
    public GUITexture Btn_Fbm;
    public GUITexture Btn_Twt;
    public GUITexture Btn_Wats;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetMouseButtonDown(0))
        {
            ButtonEventDown(Input.mousePosition);
        }
	}

    void ButtonEventDown(Vector3 Pos)
    {
        // Each rect is tested separately, so overlapping buttons would all fire on one press.
        if (Btn_Fb.gameObject.GetComponent<GUITexture>().GetScreenRect().Contains(Pos))
        {
            FacebookHandler.Instance.Share();
            print("This is Btn_Fb");
        }
        if (Btn_Fbm.gameObject.GetComponent<GUITexture>().GetScreenRect().Contains(Pos))
        { 
            print("This is Btn_Fbm"); 
        }


        if (Btn_Wats.gameObject.GetComponent<GUITexture>().GetScreenRect().Contains(Pos))
        { 
            print("This is Btn_Wats"); 
        }

        if (Btn_Twt.gameObject.GetComponent<GUITexture>().GetScreenRect().Contains(Pos))
        {
            print("This is Btn_Twt");
        }
    }

}
