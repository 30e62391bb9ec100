/*
 * Drives the selected dinosaur. Awake activates the model picked in CharacterSelection, and Update
 * turns the vertical and horizontal input axes into world-space translation and yaw. The movement
 * vector is published in DinoMovement, which DinoCollider scales to push struck objects. Jumps are
 * upward impulses guarded by a one-second flag, and MakeIdle returns the dinosaur to its start
 * point.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.CrossPlatformInput;
public class DinoController : MonoBehaviour
{

    public static DinoController myScript;
    Animation CurrentDinoAnim;
    Vector3 MoveDir;
    float MoveSpeed, RotateSpeed;
    public GameObject[] MyDino;
    public Vector3 DinoMovement;
    bool Is_Jump = false;
    public int DinoCount;
    public GameObject startpos;
    void Awake()
    {
        myScript = this;
        // The selection is 1-based, so dino 2 activates MyDino[1]; the value must fall inside the
        // array.
        DinoCount = CharacterSelection.dino - 1;
        MyDino[DinoCount].SetActive(true);
        CurrentDinoAnim = MyDino[DinoCount].GetComponent<Animation>();
        Sound_FootStepAudio = Sound_FootStep.GetComponent<AudioSource>();
    }
    /// <summary>
    /// Moves back to startpos and switches the model off and on again around Common.MakeIdle, then
    /// clears Common.die.
    /// </summary>
    public void MakeIdle()
    {
        this.transform.position = startpos.transform.position;
        MyDino[DinoCount].SetActive(false);
        GetComponent<Common>().MakeIdle();
        MyDino[DinoCount].SetActive(true);
        GetComponent<Common>().die=false;
    }
    // Use this for initialization
    void Start()
    {
        // Uses the same 1-based selection into the saved dino details; a stored speed of 10 gives
        // a MoveSpeed of 30.
        MoveSpeed = PlayerProgress.gameData.allDinoDetails[CharacterSelection.dino - 1].speed * 3;
        Is_Jump = false;
        Input.multiTouchEnabled = true;
    }
    public GameObject Sound_FootStep;
    AudioSource Sound_FootStepAudio;
    void FootStep()
    {
        Sound_FootStepAudio.Play();
    }
    // Update is called once per frame
    void Update()
    {
        // Input is ignored after a level failure while the completion timer is nonzero, and
        // DinoMovement keeps its last value.
        if (GameTimerHandler.myScript.Is_LevelFail && GameTimerHandler.myScript.mf_LevelCompleteTimer != 0f)
        {
            return;
        }

        // The axis value times the dinosaur's local right direction, so its sign chooses forward
        // or back. At axis 1 and MoveSpeed 30 the vector has length 30.
        MoveDir = (CrossPlatformInputManager.GetAxis("Vertical")) * this.transform.TransformDirection(Vector3.right) * MoveSpeed;
        DinoMovement = MoveDir;

        // Dead zones are 0.1 on the vertical axis and 0.2 on the horizontal axis.
        if ((Input.GetKey(KeyCode.UpArrow) || CrossPlatformInputManager.GetAxis("Vertical") > 0.1f))
        {
            WalkForward();
        }
        if (Input.GetKey(KeyCode.DownArrow) || CrossPlatformInputManager.GetAxis("Vertical") < -0.1f)
        {
            WalkBackward();
        }
        if ((Input.GetKey(KeyCode.LeftArrow) || CrossPlatformInputManager.GetAxis("Horizontal") < -0.2f))
        {
            MoveLeft();
        }
        if ((Input.GetKey(KeyCode.RightArrow) || CrossPlatformInputManager.GetAxis("Horizontal") > 0.2f))
        {
            MoveRight();
        }
        DinoMovement = MoveDir;

    }
    /// <summary>
    /// JumpUp tests the flag before this line sets it, so the press that jumps goes through and
    /// later presses are ignored until JumpFalse clears the flag a second later.
    /// </summary>
    public void JumpFromButton()
    {
        JumpUp();
        Is_Jump = true;
    }

    void ButtonEvent_Down(Vector2 Pos)
    {


    }

    void ButtonEvent_Up()
    {


    }

    public void WalkForward()
    {
        // Moves half of MoveDir per second in world space; a vector of length 30 gives 15 units a
        // second. WalkBackward uses the same formula because MoveDir already carries the sign.
        transform.Translate(0.5f * MoveDir * Time.deltaTime, Space.World);
    }

    public void RunForward()
    {
        transform.Translate(0.7f * MoveDir * Time.deltaTime, Space.World);
    }
    public void WalkBackward()
    {
        transform.Translate(0.5f * MoveDir * Time.deltaTime, Space.World);
    }
    public void MoveLeft()
    {
        RotateSpeed = 40;
        // Yaws up to 40 degrees a second, signed by the horizontal axis; MoveLeft and MoveRight
        // use the same formula.
        transform.Rotate(new Vector3(0, CrossPlatformInputManager.GetAxis("Horizontal") * RotateSpeed * Time.deltaTime, 0));
    }
    public void MoveRight()
    {
        RotateSpeed = 40;
        transform.Rotate(new Vector3(0, CrossPlatformInputManager.GetAxis("Horizontal")  * RotateSpeed * Time.deltaTime, 0));
    }
    public void JumpUp()
    {
        if (Is_Jump == true)
        {
            return;
        }

        // Requires a Rigidbody on this object; JumpFalse is scheduled to clear the jump flag one
        // second later.
        gameObject.GetComponent<Rigidbody>().AddForce(Vector3.up * 3000f, ForceMode.Impulse);
        Invoke("JumpFalse", 1f);



    }
    void JumpFalse()
    {
        Is_Jump = false;
    }



    void OnCollisionEnter(Collision obj)
    {

        // Walls the dinosaur runs into become physics bodies, and the guard stops a second
        // Rigidbody from being added.
        if (obj.gameObject.tag == "Wall")
        {
            if (!obj.gameObject.GetComponent<Rigidbody>())
            {
                obj.gameObject.AddComponent<Rigidbody>();
            }
        }
    }

    public void DieAnimation()
    {
        CurrentDinoAnim.CrossFade("RunNew");  


    }


}
