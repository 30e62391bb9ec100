/*
 * Handles drag scrolling for the daily reward page, with inertia and elastic bounds. While
 * Is_DailRewardPage is set, Update tracks a press that starts on TouchTexture and turns each
 * frame's horizontal mouse movement into Offset. It moves DragableObj by that amount and
 * ScrollerObj the opposite way, and lets Offset decay after release. Past either limit, both
 * objects ease back toward fixed positions.
 */
using UnityEngine;

public class DailyReward_Scroll : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start rather than Awake.
    /// </summary>
    public static DailyReward_Scroll myScript;

    public GameObject DragableObj;
    public GameObject ScrollerObj;
    public int SpeedScroll;
    public float Maxlimit;
    public float Minlimit;
    public GUITexture TouchTexture;
    private bool Is_OnTexture;
    public Camera Camera_DR;
    private float Diff_X;
    private float Init_X;
    private float Offset;
    private bool MouseClickDown;
    private bool isMoving;
    public bool Is_DailRewardPage;

    void Start()
    {
        myScript = this;
    }

    void Update()
    {
        if (Is_DailRewardPage)
        {
            if (Input.GetMouseButtonDown(0))
            {
                // Subtracts the camera's viewport origin from the mouse position before the hit
                // test. Init_X is recorded even off the texture, but dragging needs both flags
                // set.
                if (TouchTexture.GetComponent<GUITexture>().GetScreenRect(Camera_DR).Contains(Input.mousePosition - Camera_DR.ViewportToScreenPoint(Vector3.zero)))
                {
                    Is_OnTexture = true;
                }
                Init_X = Input.mousePosition.x;
                MouseClickDown = true;
            }
            if (Input.GetMouseButtonUp(0))
            {
                MouseClickDown = false;
                Is_OnTexture = false;
            }
            if (MouseClickDown && Is_OnTexture)
            {
                // Holds horizontal movement since last frame; Init_X is reset so
                // each frame uses only its own change.
                Diff_X = Input.mousePosition.x - Init_X;
                Init_X = Input.mousePosition.x;
                // Scales pixel movement, so 100 px gives an offset of 0.1.
                Offset = Diff_X * 0.001f;
                // Counts as moving when the mouse moved at least 0.1 px this frame.
                if (Diff_X < 0.1f && Diff_X > -0.1f)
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
                // After release, Offset loses a quarter each frame, going 0.02, 0.015, 0.01125, so
                // the content glides to rest.
                Offset = Offset * 0.75f;
            }

            // Each frame's horizontal step is Offset times SpeedScroll.
            DragableObj.transform.position = new Vector3(Offset * SpeedScroll + DragableObj.transform.position.x, DragableObj.transform.position.y, DragableObj.transform.position.z);
            // ScrollerObj moves opposite at 0.65 times Offset, only while its local x is at least
            // 0.35 and its world x is at most 0.58.
            if (ScrollerObj.transform.localPosition.x >= 0.35f)
            {
                if (ScrollerObj.transform.position.x <= 0.58f)
                {
                    ScrollerObj.transform.localPosition = new Vector3(Offset * -0.65f + ScrollerObj.transform.position.x, ScrollerObj.transform.position.y, ScrollerObj.transform.position.z);
                }
            }

            // Maxlimit acts as the left bound and Minlimit as the right. Beyond either,
            // DragableObj eases back at 12 times deltaTime, and ScrollerObj eases toward 0.59 or
            // 0.36.
            if (DragableObj.transform.position.x <= Maxlimit)
            {
                DragableObj.transform.position = Vector3.Lerp(DragableObj.transform.position, new Vector3(Maxlimit, DragableObj.transform.position.y, DragableObj.transform.position.z), 12f * Time.deltaTime);
                ScrollerObj.transform.position = Vector3.Lerp(ScrollerObj.transform.position, new Vector3(0.59f, ScrollerObj.transform.position.y, ScrollerObj.transform.position.z), 10f * Time.deltaTime);
            }
            if (DragableObj.transform.position.x >= Minlimit)
            {
                DragableObj.transform.position = Vector3.Lerp(DragableObj.transform.position, new Vector3(Minlimit, DragableObj.transform.position.y, DragableObj.transform.position.z), 12f * Time.deltaTime);
                ScrollerObj.transform.position = Vector3.Lerp(ScrollerObj.transform.position, new Vector3(0.36f, ScrollerObj.transform.position.y, ScrollerObj.transform.position.z), 10f * Time.deltaTime);
            }
        }
    }
}
