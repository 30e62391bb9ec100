/*
 * Moves the camera after each frame's animation to follow the Playerpos-tagged anchor, a child of
 * the animated player model. An Eat value of 1 on the parent's Animator switches to a five-second
 * view from the opposite side, looking back at the player. An Attack value of 1 on models named
 * anky or Steg holds the camera still; otherwise the camera eases toward the anchor, with pitch
 * and turn offsets added.
 */
using UnityEngine;

public class CameraBehaviour : MonoBehaviour
{
    public float turn;
    public float pitch;
    public GameObject playermain;
    public GameObject playerobj;
    public Vector3 playermainpos;
    public bool ankyattack;
    public bool eating;
    void Start()
    {
        playermain = GameObject.FindGameObjectWithTag("Playerpos");
        // Keeps the anchor's authored local offset so the follow branch can restore it after
        // eating mode has mirrored it.
        playermainpos = playermain.transform.localPosition;
    }

    void Check()
    {
    }
    void LateUpdate()
    {
        if (playermain != null)
        {
            if (playermain.transform.parent.gameObject.GetComponent<Animator>().GetInteger("Eat") == 1 && !eating)
            {
                eating = true;
                Invoke("EatingFalse", 5);
            }
            if (eating)
            {
                playermain.transform.localEulerAngles = new Vector3(0, 180, 0);
                // Negating z and turning 180 degrees puts the anchor on the opposite side of the
                // model; for example, offset (0, 2, -5) becomes (0, 2, 5).
                playermain.transform.localPosition = new Vector3(playermainpos.x, playermainpos.y, -playermainpos.z);
                transform.position = playermain.transform.position;
                transform.localEulerAngles = playermain.transform.localEulerAngles;
                transform.LookAt(playermain.transform.parent.transform);

                return;
            }


            if (playermain.transform.parent.gameObject.name == "anky" || playermain.transform.parent.gameObject.name == "Steg")
            {
                // Each frame with Attack at 1 returns early and schedules another AttackFalse, so
                // the camera stays put until the attack ends and a pending call clears ankyattack.
                if (playermain.transform.parent.gameObject.GetComponent<Animator>().GetInteger("Attack") == 1 )
                {
                    print("reached");
                    ankyattack = true;
                    Invoke("AttackFalse", 2);
                    return;
                }
            }
            if (!ankyattack)
            {
                // Restoring the anchor undoes the mirroring left over from eating mode.
                playermain.transform.localEulerAngles = Vector3.zero;
                playermain.transform.localPosition = playermainpos;
                // The factor 2 * deltaTime, about 0.033 at 60 fps, closes roughly 3 percent of the
                // gap each frame.
                transform.position = Vector3.Lerp(transform.position, playermain.transform.position, 2 * Time.deltaTime);
                transform.rotation = Quaternion.Slerp(transform.rotation, playermain.transform.rotation, 2 * Time.deltaTime);
                // Overwrites the slerped angles with the anchor's pitch plus twice pitch and its
                // yaw plus turn, keeping the current roll.
                transform.eulerAngles = new Vector3(playermain.transform.eulerAngles.x + pitch * 2, playermain.transform.eulerAngles.y + turn, transform.eulerAngles.z);
            }
        }
    }

    void AttackFalse()
    {
        ankyattack = false;
    }

    void EatingFalse()
    {
        eating = false;
    }
}
