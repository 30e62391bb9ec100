/*
 * Drives an enemy on a NavMeshAgent against the object tagged "Dinos", with behaviour chosen by
 * the AttackType set on the component. Start collects patrol waypoints and starts a once-a-second
 * Timer that cycles the current waypoint. Each frame, Update checks its branches in a fixed
 * priority: stop when either side has died, then flee or hold for RunAway, then pursue for Chase,
 * then approach and attack within 10 units, and otherwise stand or patrol. Collision callbacks
 * keep the touched flag, which CheckMovement uses to start an attack; delayed Invoke calls to
 * StopAttackAnim and AttackReady end that attack.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class AIBehaviour : MonoBehaviour
{
    public enum AttackType
    {
        Idle,
        Random,
        Chase,
        RunAway,
        Patrol
    }
    GameObject player;
    public Animator anim;
    /// <summary>
    /// 0 means the enemy is free to approach or start an attack; 1 means an attack is running until
    /// AttackReady clears it.
    /// </summary>
    public int movement = 0;
    public float actiontime;
    public AttackType type;
    public GameObject[] points;
    private float speed = 1;
    public float tempspeed = 2;
    UnityEngine.AI.NavMeshAgent agent;
    public Collider[] colliders;
    bool runaway;
    bool chasing;
    /// <summary>
    /// Index into points of the current waypoint, advanced by Timer.
    /// </summary>
    public int patrolstart;
    public int time1;
    public bool touched;
    public int count;
    public bool patrol = true;
    private Vector3 pos = Vector3.zero;
    void Start()
    {
        // Copies the initial speed of 1, so the flee branch later runs at tempspeed * 2 = 2
        // whatever the inspector value was.
        tempspeed = speed;
        foreach (Transform child in gameObject.transform)
        {
            // A child named Patrolling holds the waypoints as its own children.
            if (child.gameObject.name == "Patrolling")
            {
                // Only Patrol enemies keep the waypoint group; every other type destroys it.
                if (type == AttackType.Patrol)
                {
                    points = new GameObject[child.childCount];
                    for (int i = 0; i < child.childCount; i++)
                    {
                        points[i] = child.transform.GetChild(i).gameObject;
                        
                    }
                    // Unparenting leaves the waypoints fixed in the world instead of moving with
                    // this enemy.
                    child.parent = null;
                }
                else Destroy(child.gameObject);
            }
            
        }
        agent = GetComponent<UnityEngine.AI.NavMeshAgent>();
        anim = GetComponent<Animator>();
        player = GameObject.FindGameObjectWithTag("Dinos");
        // Timer first runs after 1 s and then runs every second for the life of the object.
        InvokeRepeating("Timer", 1, 1);

        // Chase enemies pursue from the start, whatever the distance.
        if (type == AttackType.Chase) { 
            chasing = true; 
        }
        
    }
    void Update()
    {
        if (player == null) return;
        // Either death halts the agent, and the return also skips the yaw-only flattening at the
        // end of Update.
        if (GetComponent<Common>().die || player.GetComponent<Common>().die)
        {
            speed = 0;
            agent.speed = speed;
            return;
        }
        if (!GetComponent<Common>().die)
        {

            // A fleeing enemy that touches the player stops in place.
            if (runaway && touched)
            {
                speed = 0;
                agent.speed = speed;
                return;
            }

            // Until then it keeps heading to the random point pos at double tempspeed.
            if (runaway && !touched)
            {
                agent.destination = pos;
                agent.speed = tempspeed * 2;
                return;
            }

            // Chase pursuit is checked before the distance test, so it runs at any range; once
            // touched, control falls through to the 10-unit branch, which can start an attack.
            if (chasing && !touched)
            {
                transform.LookAt(player.transform);
                agent.speed = speed;
                agent.destination = player.transform.position;
                anim.SetInteger("State", 1);
                if (touched)
                {
                    CheckMovement();
                }
                return;
            }

            if (Vector3.Distance(transform.position, player.transform.position) < 10)
            {
                // Clearing patrol stops the waypoint branch below, which runs only while patrol is
                // already true.
                patrol = false;
                if (touched)
                {
                    CheckMovement();
                }
                // movement stays 1 during an attack, which pauses the approach until AttackReady
                // resets it.
                if (movement == 0)
                {
                    if (!GetComponent<Common>().die && !touched) anim.SetInteger("State", 1);
                    if (type != AttackType.RunAway)
                    {
                        transform.LookAt(player.transform);
                        // Besides steering the agent, this moves the enemy directly forward at
                        // speed units per second.
                        transform.Translate(Vector3.forward * speed * Time.deltaTime);
                    }
                    if (type == AttackType.RunAway)
                    {
                        // The flee point is picked once; integer Random.Range(0, 100) yields 0 to
                        // 99, so pos might be (37, 0, 82).
                        if (!runaway)
                        {
                            runaway = true;
                            pos = new Vector3(Random.Range(0, 100), 0, Random.Range(0, 100));
                            print(pos); print("reached");
                        }
                        agent.destination = pos;
                        // This speed is not applied to the agent here; on the next frame runaway
                        // is set, so the flee branch above sets agent.speed from tempspeed.
                        speed = 3;
                    }
                    else
                    {
                        speed = 2;
                        agent.destination = player.transform.position;
                        agent.speed = speed;
                    }
                }
            }
            else
            {

                // Out of range after patrol was cleared, the enemy is stopped and both animator
                // integers are reset.
                if (!patrol)
                {
                    anim.SetInteger("Attack", 0);
                    anim.SetInteger("State", 0);
                    agent.speed = 0;
                }
                if (type == AttackType.Patrol)
                {
                    if (patrol)
                    {
                        // The target is the waypoint Timer has selected, so points must hold at
                        // least one entry here.
                        agent.destination = points[patrolstart].transform.position;
                        Patrolling();
                        patrol = true;
                    }
                }

            }
        }
        // LookAt can tilt the body toward the player; keeping only the y angle holds it upright.
        transform.localEulerAngles = new Vector3(0, transform.eulerAngles.y, 0);

    }

    /// <summary>
    /// Every 10 ticks patrolstart advances to the next of the points, wrapping after the last.
    /// </summary>
    public void Timer()
    {
        time1 += 1;
        if (time1 >= 10)
        {
            time1 = 0;
            // Cancelling and restarting the repeat makes the next tick come 1 s after the advance.
            CancelInvoke("Timer");
            patrolstart++;
            if (patrolstart >= points.Length) patrolstart = 0;
            InvokeRepeating("Timer", 1, 1);
        }
    }
    void Patrolling()
    {
        // The walk animation is set only while the enemy is more than 1 unit from the waypoint.
        if (Vector3.Distance(transform.position, points[patrolstart].transform.position) > 1)
        {
            anim.SetInteger("State", 1);
        }
    }

    void CheckMovement()
    {
        // Starts an attack only when none is running and only for Patrol, Idle and Chase, so
        // RunAway enemies never attack.
        if (movement == 0)
        {
            if (type == AttackType.Patrol || type == AttackType.Idle || type == AttackType.Chase)
            {
                
                movement = 1;
                anim.SetInteger("Attack", 1);
                speed = 0;
                // StopAttackAnim clears Attack after 0.5 s, and AttackReady resets movement to 0
                // after actiontime seconds; speed stays 0 until the approach branch sets it to 2
                // again.
                Invoke("StopAttackAnim", 0.5f);
                Invoke("AttackReady", actiontime);
                
            }
        }
    }


    /// <summary>
    /// Picks a random point within distance of origin and returns the nearest NavMesh position
    /// sampled within that same radius.
    /// </summary>
    public static Vector3 RandomNavSphere(Vector3 origin, float distance)
    {
        Vector3 randomDirection = Random.insideUnitSphere * distance;

        randomDirection += origin;

        UnityEngine.AI.NavMeshHit navHit;

        UnityEngine.AI.NavMesh.SamplePosition(randomDirection, out navHit, distance, UnityEngine.AI.NavMesh.AllAreas);

        return navHit.position;
    }

    /// <summary>
    /// touched stays true while contact with a Dinos-tagged body lasts and is cleared in
    /// OnCollisionExit.
    /// </summary>
    void OnCollisionStay(Collision col)
    {
        if (col.gameObject.tag == "Dinos")
        {
            touched = true;
        }
    }
    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "Respawn")
        {
        }
    }

    void OnCollisionExit(Collision col)
    {
        if (col.gameObject.tag == "Dinos") touched = false;
    }

    void StopAttackAnim()
    {
        anim.SetInteger("Attack", 0);
    }
    void AttackReady()
    {
        print("r1");
        movement = 0;

    }
    IEnumerator RotateObj()
    {
        float startRotation = transform.eulerAngles.y;
        float endRotation = startRotation + 180.0f;
        print(endRotation);
        float t = 0.0f;
        while (t < 1f)
        {
            t += Time.deltaTime;
            float yRotation = Mathf.Lerp(startRotation, endRotation, t / 0.5f) % 180.0f;
            transform.eulerAngles = new Vector3(transform.eulerAngles.x, yRotation, transform.eulerAngles.z);
            yield return null;
        }
    }

}
