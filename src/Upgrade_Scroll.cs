/*
 * Drag-scrolls an upgrade list with a scrollbar thumb while Is_UpgradePage is set. A press inside
 * TouchTexture, while the popup camera is inactive, starts a drag that moves DragableObj by each
 * frame's vertical pointer change. After release, the last offset decays so the list glides on.
 * Past Maxlimit or Minlimit, the content and the thumb ScrollerObj ease back to fixed positions.
 */
using UnityEngine;

public class Upgrade_Scroll : MonoBehaviour {

    public static Upgrade_Scroll myScript;
    public GameObject DragableObj;
    public GameObject ScrollerObj;
    public int SpeedScroll;
    public float Maxlimit;
    public float Minlimit;
    public GUITexture TouchTexture;
    bool Is_OnTexture;

    public Camera Camera_DR;
    public Camera Camera_Popup;
    private float Diff_Y;
    private float Init_Y;
    private float Offset;
    bool MouseClickDown;
    bool isMoving;
    public bool Is_UpgradePage;

	// Use this for initialization
	void Start () {
        // myScript is assigned only in Start, so it is still null for code that reads it during
        // another object's Awake.
        myScript = this;
	}
	
	// Update is called once per frame
	void Update () {
        if (Is_UpgradePage)
        {

                if (Input.GetMouseButtonDown(0))
                {
                    // The pointer is shifted by Camera_DR's screen origin before being tested
                    // against the rect laid out for that camera.
                    if(TouchTexture.GetComponent<GUITexture>().GetScreenRect(Camera_DR).Contains(Input.mousePosition - Camera_DR.ViewportToScreenPoint(Vector3.zero))&& !(Camera_Popup.gameObject.activeInHierarchy))
                    {
                        Is_OnTexture = true;
                        
                    }
                    // Init_Y and MouseClickDown are set for any press, but scrolling also needs
                    // Is_OnTexture.
                    Init_Y = Input.mousePosition.y;
                    MouseClickDown = true;
                }
                if (Input.GetMouseButtonUp(0))
                {
                    MouseClickDown = false;
                    Is_OnTexture = false;
                }
                if (MouseClickDown && Is_OnTexture)
                {
                    Diff_Y = Input.mousePosition.y - Init_Y;
                    // Resetting Init_Y each frame makes Diff_Y the change since the last frame,
                    // not since the press.
                    Init_Y = Input.mousePosition.y;
                    Offset = Diff_Y * 0.001f;
                    if ((Diff_Y < 0.1f && Diff_Y > -0.1f))
                    {
                        isMoving = false;
                    }
                    else
                    {
                        isMoving = true;
                    }
                }
                else
                {
                    // With no drag, Offset shrinks by 10 percent a frame, for example 0.02, 0.018,
                    // 0.0162, so the list coasts to a stop.
                    Offset = (Offset * .9f);
                }
                // For example, a 20-pixel drag gives Offset 0.02, which with SpeedScroll 5 moves
                // the list up 0.1.
                DragableObj.transform.position = new Vector3(DragableObj.transform.position.x, (Offset * SpeedScroll) + DragableObj.transform.position.y, DragableObj.transform.position.z);

                if (ScrollerObj.transform.localPosition.y >= 0.12f)
            {
                if (ScrollerObj.transform.position.y <= 0.5f){
                    // The thumb moves opposite to the content at a quarter of the offset, and only
                    // while it lies within its track.
                    ScrollerObj.transform.localPosition = new Vector3(ScrollerObj.transform.position.x, (Offset * -0.25f) + ScrollerObj.transform.position.y, ScrollerObj.transform.position.z);
            }
            }

                if (DragableObj.transform.position.y >= Maxlimit)
                {
                    // Past the upper limit the content eases back at 12 * deltaTime, and the thumb
                    // eases toward 0.125.
                    DragableObj.transform.position = Vector3.Lerp(DragableObj.transform.position, new Vector3(DragableObj.transform.position.x, Maxlimit, DragableObj.transform.position.z), 12 * Time.deltaTime);
                    ScrollerObj.transform.position = Vector3.Lerp(ScrollerObj.transform.position, new Vector3(ScrollerObj.transform.position.x, 0.125f, ScrollerObj.transform.position.z), 10 * Time.deltaTime);

                }
                if (DragableObj.transform.position.y <= Minlimit)
                {
                    // Past the lower limit the content eases back to Minlimit, and the thumb eases
                    // toward 0.495.
                    DragableObj.transform.position = Vector3.Lerp(DragableObj.transform.position, new Vector3(DragableObj.transform.position.x, Minlimit, DragableObj.transform.position.z), 12 * Time.deltaTime);
                    ScrollerObj.transform.position = Vector3.Lerp(ScrollerObj.transform.position, new Vector3(ScrollerObj.transform.position.x, 0.495f, ScrollerObj.transform.position.z), 10 * Time.deltaTime);
                }
            
        }
	}
}
