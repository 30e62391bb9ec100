/*
 * Scores the player's dinosaur for what it collides with and tracks progress toward the per-kind
 * level goals held by ForestTaskScript.myScript. OnCollisionStay sorts each touching object by
 * tag. It adds points, bumps the matching counter, shows floating and progress text, spawns a
 * blood effect and retags the object "SecondHit" so later contact steps do not score it again.
 * Trees and the listed animals score on any contact, while the DinoChild kinds score only while
 * the Animator's Attack integer is 1. Objects without a Rigidbody are launched through ForceObj,
 * which lends them a Rigidbody for three seconds. After counted hits, TargetCheck compares all ten
 * counters with their goals and sets Is_LeveComplete.
 */
using UnityEngine;

public class DinoCollider_F : MonoBehaviour
{
    /// <summary>
    /// Each Awake overwrites this, so with several instances in a scene the last one woken is the
    /// one reached through it.
    /// </summary>
    public static DinoCollider_F myScript;
    /// <summary>
    /// Running hit counts per kind, starting at zero and only ever incremented here; TargetCheck
    /// compares each with the goal field of the same name on ForestTaskScript.myScript.
    /// </summary>
    public int Count_Stag = 0;
    public int Count_Zebra = 0;
    public int Count_Tree = 0;
    public int Count_Sheep = 0;
    public int Count_Prasaaurolophs = 0;
    public int Count_Ankylosaurus = 0;
    public int Count_Stegosaurus = 0;
    public int Count_Apatosaurus = 0;
    public int Count_Bear = 0;
    public int Count_Cow = 0;
    /// <summary>
    /// Total points, shown as plain digits in Text_ScoreInGame; the text is refreshed at the end of
    /// every OnCollisionStay call.
    /// </summary>
    public int ScoreInGame;
    /// <summary>
    /// Set true by TargetCheck once every goal is met; nothing here sets it back to false.
    /// </summary>
    public bool Is_LeveComplete = false;
    public GUIText Text_ScoreInGame;
    /// <summary>
    /// Holds only the most recently spawned blood effect, since each Instantiate overwrites it.
    /// </summary>
    GameObject BloodClone;
    public GameObject BloodPart;
    public GameObject Sound_HumanSmash;
    public GameObject Sound_Finish;
    public GameObject Sound_Hits;
    public GameObject Sound_Human;
    public GameObject Sound_Car;
    /// <summary>
    /// Animator of the object tagged Dino, cached in Start; its Attack integer gates scoring of the
    /// DinoChild tags.
    /// </summary>
    public Animator anim;
    void Awake()
    {
        // Assigned in Awake, which runs before any Start, so the field is already set when Start
        // methods in the scene run.
        myScript = this;
    }

    // Use this for initialization
    void Start()
    {
        // Requires an object tagged Dino in the scene: FindGameObjectWithTag returns null
        // otherwise, the next line throws, anim stays unset, and every OnCollisionStay then fails
        // when it reaches the Attack check.
        GameObject Dino = GameObject.FindGameObjectWithTag("Dino");
        anim = Dino.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Level completion needs every one of the ten counters to have reached its goal; a goal of
    /// zero is met from the start because counters begin at zero. Example: with goals of 2 stags
    /// and 3 sheep and all others zero, after 2 stags and 2 sheep the sheep test fails, and the
    /// third sheep makes every test pass.
    /// </summary>
    void TargetCheck()
    {
        print("This is Target Check");
        if (Count_Stag >= ForestTaskScript.myScript.Count_Stag && Count_Zebra >= ForestTaskScript.myScript.Count_Zebra
            && Count_Tree >= ForestTaskScript.myScript.Count_Tree && Count_Sheep >= ForestTaskScript.myScript.Count_Sheep
            && Count_Prasaaurolophs >= ForestTaskScript.myScript.Count_Prasaaurolophs && Count_Ankylosaurus >= ForestTaskScript.myScript.Count_Ankylosaurus
            && Count_Stegosaurus >= ForestTaskScript.myScript.Count_Stegosaurus && Count_Apatosaurus >= ForestTaskScript.myScript.Count_Apatosaurus
            && Count_Bear >= ForestTaskScript.myScript.Count_Bear && Count_Cow >= ForestTaskScript.myScript.Count_Cow)
        {
            print("Level Complete");
            print("Count  Hydrant : " + Count_Stag);
            // Once set, later calls leave this true, even if more hits arrive.
            Is_LeveComplete = true;
        }
    }

    /// <summary>
    /// Unity calls this on each physics step while the two colliders touch, so one contact arrives
    /// many times; retagging to SecondHit is what stops a hit from scoring on every step. The tag
    /// tests are separate ifs, but every scoring branch renames the tag, so at most one scoring
    /// branch matches per call.
    /// </summary>
    void OnCollisionStay(Collision Obj)
    {
        // Only trees with no Rigidbody score; ForceObj gives the tree one for three seconds, and
        // the SecondHit tag keeps it from scoring again after that Rigidbody is removed.
        if (Obj.gameObject.tag == "Tree" && Obj.gameObject.GetComponent<Rigidbody>() == null)
        {
            ScoreInGame += 5;
            // The floating text appears at the hit object's position and shows the same value that
            // was just added to ScoreInGame.
            Text_Up.myScript.TextUpClone(PlayArea.myScript.Text_Score, 5, Obj.transform.position);
            // Counted before ForceObj, so the TargetCheck that ForceObj may run already sees this
            // tree.
            Count_Tree++;
            ForceObj(50, Obj.gameObject);
            Text_ScoreInGame.text = ScoreInGame.ToString();
            // Goal progress moves only while the count is within the goal: with a goal of 4, the
            // first four trees each add one to TargetCountDone and show 1/4 to 4/4, and a fifth
            // tree still scores but changes neither. With a goal of zero, trees never touch
            // TargetCountDone.
            if (ForestTaskScript.myScript.Count_Tree > 0 && Count_Tree <= ForestTaskScript.myScript.Count_Tree)
            {
                ForestTaskScript.myScript.TargetCountDone++;
                TextForTargets.myScript.LoadText3(Count_Tree + "/" + ForestTaskScript.myScript.Count_Tree);
            }
            Obj.gameObject.tag = "SecondHit";
        }

        if (Obj.gameObject.tag == "Sheep")
        {
            ScoreInGame += 100;
            Text_Up.myScript.TextUpClone(PlayArea.myScript.Text_Score, 100, Obj.transform.position);
            Count_Sheep++;

            // Collision.rigidbody is the other object's Rigidbody, so this branch needs the sheep
            // to have one; the push is the dino's current movement vector scaled by 30, applied as
            // a continuous force.
            Obj.rigidbody.AddForce(DinoController.myScript.DinoMovement * 30);
            if (ForestTaskScript.myScript.Count_Sheep > 0 && Count_Sheep <= ForestTaskScript.myScript.Count_Sheep)
            {
                ForestTaskScript.myScript.TargetCountDone++;
                // Progress text joins count and goal with a slash, for example 2/3 after the
                // second of three sheep.
                TextForTargets.myScript.LoadText4(Count_Sheep + "/" + ForestTaskScript.myScript.Count_Sheep);
                Text_ScoreInGame.text = ScoreInGame.ToString();
                // TargetCheck runs only when the hit counted toward a goal. Hits past the goal
                // do not recheck the completion state from this branch.
                TargetCheck();
            }

            // The effect is spawned at the world origin and then moved: parenting it to the hit
            // object and zeroing localPosition puts it on that object's pivot, so it travels with
            // the body.
            BloodClone = Instantiate(BloodPart, new Vector3(0, 0, 0), Quaternion.identity);
            BloodClone.transform.parent = Obj.gameObject.transform;
            BloodClone.transform.localPosition = Vector3.zero;
            // Activated explicitly so the effect shows even when BloodPart is stored inactive.
            BloodClone.gameObject.SetActive(true);
            // The animal must carry a RoamAnim1 component; otherwise GetComponent returns null and
            // this call throws before the retag, so the same animal would score again on the next
            // contact step.
            Obj.gameObject.GetComponent<RoamAnim1>().Die();
            // After this rename, later contact steps skip every scoring branch above; only the
            // SecondHit handling inside the Attack block can still act on the object.
            Obj.gameObject.tag = "SecondHit";
        }
        if (Obj.gameObject.tag == "Bear")
        {
            // Same flow as the sheep branch: 100 points, then a push of 30 times the dino's
            // movement through the bear's own Rigidbody.
            ScoreInGame += 100;
            Text_Up.myScript.TextUpClone(PlayArea.myScript.Text_Score, 100, Obj.transform.position);
            Count_Bear++;

            Obj.rigidbody.AddForce(DinoController.myScript.DinoMovement * 30);
            if (ForestTaskScript.myScript.Count_Bear > 0 && Count_Bear <= ForestTaskScript.myScript.Count_Bear)
            {
                ForestTaskScript.myScript.TargetCountDone++;
                TextForTargets.myScript.LoadText4(Count_Bear + "/" + ForestTaskScript.myScript.Count_Bear);

                BloodClone = Instantiate(BloodPart, new Vector3(0, 0, 0), Quaternion.identity);
                BloodClone.transform.parent = Obj.gameObject.transform;
                BloodClone.transform.localPosition = Vector3.zero;
                BloodClone.gameObject.SetActive(true);
                Text_ScoreInGame.text = ScoreInGame.ToString();
                TargetCheck();
            }

            BloodClone = Instantiate(BloodPart, new Vector3(0, 0, 0), Quaternion.identity);
            BloodClone.transform.parent = Obj.gameObject.transform;
            BloodClone.transform.localPosition = Vector3.zero;
            BloodClone.gameObject.SetActive(true);
            Obj.gameObject.GetComponent<RoamAnim1>().Die();
            Obj.gameObject.tag = "SecondHit";
        }
        if (Obj.gameObject.tag == "Stag")
        {
            // Stags score 50 points rather than 100 and get a stronger push of 50 times the dino's
            // movement.
            ScoreInGame += 50;
            Text_Up.myScript.TextUpClone(PlayArea.myScript.Text_Score, 50, Obj.transform.position);
            Count_Stag++;

            Obj.rigidbody.AddForce(DinoController.myScript.DinoMovement * 50);
            if (ForestTaskScript.myScript.Count_Stag > 0 && Count_Stag <= ForestTaskScript.myScript.Count_Stag)
            {
                ForestTaskScript.myScript.TargetCountDone++;
                TextForTargets.myScript.LoadText1(Count_Stag + "/" + ForestTaskScript.myScript.Count_Stag);
                Text_ScoreInGame.text = ScoreInGame.ToString();
                TargetCheck();
            }

            BloodClone = Instantiate(BloodPart, new Vector3(0, 0, 0), Quaternion.identity);
            BloodClone.transform.parent = Obj.gameObject.transform;
            BloodClone.transform.localPosition = Vector3.zero;
            BloodClone.gameObject.SetActive(true);
            Obj.gameObject.GetComponent<RoamAnim1>().Die();
            Obj.gameObject.tag = "SecondHit";
        }
        if (Obj.gameObject.tag == "Zebra")
        {
            // Zebras follow the sheep flow: 100 points, a push of 30 times the dino's movement,
            // and a progress line such as 1/2 while within the goal.
            ScoreInGame += 100;
            Text_Up.myScript.TextUpClone(PlayArea.myScript.Text_Score, 100, Obj.transform.position);
            Count_Zebra++;

            Obj.rigidbody.AddForce(DinoController.myScript.DinoMovement * 30);
            if (ForestTaskScript.myScript.Count_Zebra > 0 && Count_Zebra <= ForestTaskScript.myScript.Count_Zebra)
            {
                ForestTaskScript.myScript.TargetCountDone++;
                TextForTargets.myScript.LoadText2(Count_Zebra + "/" + ForestTaskScript.myScript.Count_Zebra);
                Text_ScoreInGame.text = ScoreInGame.ToString();
                TargetCheck();
            }

            BloodClone = Instantiate(BloodPart, new Vector3(0, 0, 0), Quaternion.identity);
            BloodClone.transform.parent = Obj.gameObject.transform;
            BloodClone.transform.localPosition = Vector3.zero;
            BloodClone.gameObject.SetActive(true);
            Obj.gameObject.GetComponent<RoamAnim1>().Die();
            Obj.gameObject.tag = "SecondHit";
        }
        if (Obj.gameObject.tag == "Cow")
        {
            // Cows follow the same flow of 100 points, a push of 30 times the dino's movement, and
            // goal progress while the count is within the goal.
            ScoreInGame += 100;
            Text_Up.myScript.TextUpClone(PlayArea.myScript.Text_Score, 100, Obj.transform.position);
            Count_Cow++;

            Obj.rigidbody.AddForce(DinoController.myScript.DinoMovement * 30);
            if (ForestTaskScript.myScript.Count_Cow > 0 && Count_Cow <= ForestTaskScript.myScript.Count_Cow)
            {
                ForestTaskScript.myScript.TargetCountDone++;
                TextForTargets.myScript.LoadText5(Count_Cow + "/" + ForestTaskScript.myScript.Count_Cow);

                BloodClone = Instantiate(BloodPart, new Vector3(0, 0, 0), Quaternion.identity);
                BloodClone.transform.parent = Obj.gameObject.transform;
                BloodClone.transform.localPosition = Vector3.zero;
                BloodClone.gameObject.SetActive(true);
                Text_ScoreInGame.text = ScoreInGame.ToString();
                TargetCheck();
            }

            BloodClone = Instantiate(BloodPart, new Vector3(0, 0, 0), Quaternion.identity);
            BloodClone.transform.parent = Obj.gameObject.transform;
            BloodClone.transform.localPosition = Vector3.zero;
            BloodClone.gameObject.SetActive(true);
            Obj.gameObject.GetComponent<RoamAnim1>().Die();
            Obj.gameObject.tag = "SecondHit";
        }
        // The dinosaur kinds below score only on steps where the dino's Animator has Attack set to
        // 1; touching them at any other time changes nothing but the score text refresh at the
        // end.
        if (anim.GetInteger("Attack") == 1)
        {
            if (Obj.gameObject.tag == "DinoChild2")
            {
                // Two paths: without a Rigidbody the dinosaur is launched through ForceObj, which
                // also retags it SecondHit; with one it is pushed directly by 30 times the dino's
                // movement and retagged here.
                if (Obj.gameObject.GetComponent<Rigidbody>() == null)
                {
                    ScoreInGame += 100;
                    Text_Up.myScript.TextUpClone(PlayArea.myScript.Text_Score, 100, Obj.transform.position);
                    Count_Prasaaurolophs++;
                    // Same goal rule as the other kinds: TargetCountDone rises only while the
                    // count is between one and the goal.
                    if (ForestTaskScript.myScript.Count_Prasaaurolophs > 0 && Count_Prasaaurolophs <= ForestTaskScript.myScript.Count_Prasaaurolophs)
                    {
                        ForestTaskScript.myScript.TargetCountDone++;
                        TextForTargets.myScript.LoadText5(Count_Prasaaurolophs + "/" + ForestTaskScript.myScript.Count_Prasaaurolophs);
                        Text_ScoreInGame.text = ScoreInGame.ToString();
                        TargetCheck();
                    }

                    BloodClone = Instantiate(BloodPart, new Vector3(0, 0, 0), Quaternion.identity);
                    BloodClone.transform.parent = Obj.gameObject.transform;
                    BloodClone.transform.localPosition = Vector3.zero;
                    BloodClone.gameObject.SetActive(true);
                    Obj.gameObject.GetComponent<RoamAnim1>().Die();
                    // ForceObj runs after Die and after the counter update, so its possible
                    // TargetCheck sees this hit.
                    ForceObj(50, Obj.gameObject);
                }
                else
                {
                    ScoreInGame += 100;
                    Text_Up.myScript.TextUpClone(PlayArea.myScript.Text_Score, 100, Obj.transform.position);
                    Count_Prasaaurolophs++;

                    Obj.rigidbody.AddForce(DinoController.myScript.DinoMovement * 30);
                    if (ForestTaskScript.myScript.Count_Prasaaurolophs > 0 && Count_Prasaaurolophs <= ForestTaskScript.myScript.Count_Prasaaurolophs)
                    {
                        ForestTaskScript.myScript.TargetCountDone++;
                        TextForTargets.myScript.LoadText5(Count_Prasaaurolophs + "/" + ForestTaskScript.myScript.Count_Prasaaurolophs);

                        BloodClone = Instantiate(BloodPart, new Vector3(0, 0, 0), Quaternion.identity);
                        BloodClone.transform.parent = Obj.gameObject.transform;
                        BloodClone.transform.localPosition = Vector3.zero;
                        BloodClone.gameObject.SetActive(true);
                        Text_ScoreInGame.text = ScoreInGame.ToString();
                        TargetCheck();
                    }

                    BloodClone = Instantiate(BloodPart, new Vector3(0, 0, 0), Quaternion.identity);
                    BloodClone.transform.parent = Obj.gameObject.transform;
                    BloodClone.transform.localPosition = Vector3.zero;
                    BloodClone.gameObject.SetActive(true);

                    Obj.gameObject.GetComponent<RoamAnim1>().Die();
                    Obj.gameObject.tag = "SecondHit";
                }
            }
            if (Obj.gameObject.tag == "DinoChild5")
            {
                print("reached");
                Obj.gameObject.GetComponent<RoamAnim1>().Die();
                // Without a Rigidbody the Ankylosaurus-counted kind is launched through ForceObj;
                // with one it gets a direct push of 30 times the dino's movement.
                if (Obj.gameObject.GetComponent<Rigidbody>() == null)
                {
                    ScoreInGame += 100;
                    Text_Up.myScript.TextUpClone(PlayArea.myScript.Text_Score, 100, Obj.transform.position);
                    Count_Ankylosaurus++;
                    if (ForestTaskScript.myScript.Count_Ankylosaurus > 0 && Count_Ankylosaurus <= ForestTaskScript.myScript.Count_Ankylosaurus)
                    {
                        ForestTaskScript.myScript.TargetCountDone += 1;
                        TextForTargets.myScript.LoadText1(Count_Ankylosaurus + "/" + ForestTaskScript.myScript.Count_Ankylosaurus);
                        BloodClone = Instantiate(BloodPart, new Vector3(0, 0, 0), Quaternion.identity);
                        BloodClone.transform.parent = Obj.gameObject.transform;
                        BloodClone.transform.localPosition = Vector3.zero;
                        BloodClone.gameObject.SetActive(true);
                        Text_ScoreInGame.text = ScoreInGame.ToString();
                        TargetCheck();
                    }

                    BloodClone = Instantiate(BloodPart, new Vector3(0, 0, 0), Quaternion.identity);
                    BloodClone.transform.parent = Obj.gameObject.transform;
                    BloodClone.transform.localPosition = Vector3.zero;
                    BloodClone.gameObject.SetActive(true);
                    Obj.gameObject.GetComponent<RoamAnim1>().Die();
                    ForceObj(50, Obj.gameObject);
                }
                else
                {
                    ScoreInGame += 100;
                    Text_Up.myScript.TextUpClone(PlayArea.myScript.Text_Score, 100, Obj.transform.position);
                    Count_Ankylosaurus++;

                    Obj.rigidbody.AddForce(DinoController.myScript.DinoMovement * 30);
                    if (ForestTaskScript.myScript.Count_Ankylosaurus > 0 && Count_Ankylosaurus <= ForestTaskScript.myScript.Count_Ankylosaurus)
                    {
                        ForestTaskScript.myScript.TargetCountDone += 1;
                        TextForTargets.myScript.LoadText1(Count_Ankylosaurus + "/" + ForestTaskScript.myScript.Count_Ankylosaurus);
                        BloodClone = Instantiate(BloodPart, new Vector3(0, 0, 0), Quaternion.identity);
                        BloodClone.transform.parent = Obj.gameObject.transform;
                        BloodClone.transform.localPosition = Vector3.zero;
                        BloodClone.gameObject.SetActive(true);
                        Text_ScoreInGame.text = ScoreInGame.ToString();
                        TargetCheck();
                    }

                    BloodClone = Instantiate(BloodPart, new Vector3(0, 0, 0), Quaternion.identity);
                    BloodClone.transform.parent = Obj.gameObject.transform;
                    BloodClone.transform.localPosition = Vector3.zero;
                    BloodClone.gameObject.SetActive(true);

                    Obj.gameObject.GetComponent<RoamAnim1>().Die();
                    Obj.gameObject.tag = "SecondHit";
                    print("This is");
                }
            }
            if (Obj.gameObject.tag == "DinoChild3")
            {
                // Without a Rigidbody the object is launched through ForceObj; with one it is
                // pushed directly and retagged here.
                if (Obj.gameObject.GetComponent<Rigidbody>() == null)
                {
                    ScoreInGame += 100;
                    Text_Up.myScript.TextUpClone(PlayArea.myScript.Text_Score, 100, Obj.transform.position);
                    Count_Stegosaurus++;
                    if (ForestTaskScript.myScript.Count_Stegosaurus > 0 && Count_Stegosaurus <= ForestTaskScript.myScript.Count_Stegosaurus)
                    {
                        ForestTaskScript.myScript.TargetCountDone += 1;
                        TextForTargets.myScript.LoadText2(Count_Stegosaurus + "/" + ForestTaskScript.myScript.Count_Stegosaurus);

                        BloodClone = Instantiate(BloodPart, new Vector3(0, 0, 0), Quaternion.identity);
                        BloodClone.transform.parent = Obj.gameObject.transform;
                        BloodClone.transform.localPosition = Vector3.zero;
                        BloodClone.gameObject.SetActive(true);

                        Text_ScoreInGame.text = ScoreInGame.ToString();
                        TargetCheck();
                    }

                    BloodClone = Instantiate(BloodPart, new Vector3(0, 0, 0), Quaternion.identity);
                    BloodClone.transform.parent = Obj.gameObject.transform;
                    BloodClone.transform.localPosition = Vector3.zero;
                    BloodClone.gameObject.SetActive(true);

                    Obj.gameObject.GetComponent<RoamAnim1>().Die();
                    ForceObj(50, Obj.gameObject);
                }
                else
                {
                    ScoreInGame += 100;
                    Text_Up.myScript.TextUpClone(PlayArea.myScript.Text_Score, 100, Obj.transform.position);
                    Count_Stegosaurus++;

                    Obj.rigidbody.AddForce(DinoController.myScript.DinoMovement * 30);
                    if (ForestTaskScript.myScript.Count_Stegosaurus > 0 && Count_Stegosaurus <= ForestTaskScript.myScript.Count_Stegosaurus)
                    {
                        ForestTaskScript.myScript.TargetCountDone += 1;
                        TextForTargets.myScript.LoadText2(Count_Stegosaurus + "/" + ForestTaskScript.myScript.Count_Stegosaurus);
                        BloodClone = Instantiate(BloodPart, new Vector3(0, 0, 0), Quaternion.identity);
                        BloodClone.transform.parent = Obj.gameObject.transform;
                        BloodClone.transform.localPosition = Vector3.zero;
                        BloodClone.gameObject.SetActive(true);

                        Text_ScoreInGame.text = ScoreInGame.ToString();
                        TargetCheck();
                    }
                    BloodClone = Instantiate(BloodPart, new Vector3(0, 0, 0), Quaternion.identity);
                    BloodClone.transform.parent = Obj.gameObject.transform;
                    BloodClone.transform.localPosition = Vector3.zero;
                    BloodClone.gameObject.SetActive(true);

                    Obj.gameObject.GetComponent<RoamAnim1>().Die();
                    Obj.gameObject.tag = "SecondHit";
                    print("This is");
                }
            }
            if (Obj.gameObject.tag == "DinoChild1")
            {

                if (Obj.gameObject.GetComponent<Rigidbody>() == null)
                {
                    // Launching a DinoChild1 that has no Rigidbody is worth 500 points, while the
                    // Rigidbody path below gives 100.
                    ScoreInGame += 500;
                    Text_Up.myScript.TextUpClone(PlayArea.myScript.Text_Score, 500, Obj.transform.position);
                    Count_Apatosaurus++;
                    if (ForestTaskScript.myScript.Count_Apatosaurus > 0 && Count_Apatosaurus <= ForestTaskScript.myScript.Count_Apatosaurus)
                    {
                        ForestTaskScript.myScript.TargetCountDone += 1;
                        TextForTargets.myScript.LoadText3(Count_Apatosaurus + "/" + ForestTaskScript.myScript.Count_Apatosaurus);

                        BloodClone = Instantiate(BloodPart, new Vector3(0, 0, 0), Quaternion.identity);
                        BloodClone.transform.parent = Obj.gameObject.transform;
                        BloodClone.transform.localPosition = Vector3.zero;
                        BloodClone.gameObject.SetActive(true);

                        Text_ScoreInGame.text = ScoreInGame.ToString();
                        TargetCheck();
                    }

                    BloodClone = Instantiate(BloodPart, new Vector3(0, 0, 0), Quaternion.identity);
                    BloodClone.transform.parent = Obj.gameObject.transform;
                    BloodClone.transform.localPosition = Vector3.zero;
                    BloodClone.gameObject.SetActive(true);
                    Obj.gameObject.GetComponent<RoamAnim1>().Die();
                    ForceObj(50, Obj.gameObject);
                }
                else
                {
                    ScoreInGame += 100;
                    Text_Up.myScript.TextUpClone(PlayArea.myScript.Text_Score, 100, Obj.transform.position);
                    Count_Apatosaurus++;

                    Obj.rigidbody.AddForce(DinoController.myScript.DinoMovement * 30);
                    if (ForestTaskScript.myScript.Count_Apatosaurus > 0 && Count_Apatosaurus <= ForestTaskScript.myScript.Count_Apatosaurus)
                    {
                        ForestTaskScript.myScript.TargetCountDone += 1;
                        TextForTargets.myScript.LoadText3(Count_Apatosaurus + "/" + ForestTaskScript.myScript.Count_Apatosaurus);
                        BloodClone = Instantiate(BloodPart, new Vector3(0, 0, 0), Quaternion.identity);
                        BloodClone.transform.parent = Obj.gameObject.transform;
                        BloodClone.transform.localPosition = Vector3.zero;
                        BloodClone.gameObject.SetActive(true);

                        Text_ScoreInGame.text = ScoreInGame.ToString();
                        TargetCheck();
                    }

                    BloodClone = Instantiate(BloodPart, new Vector3(0, 0, 0), Quaternion.identity);
                    BloodClone.transform.parent = Obj.gameObject.transform;
                    BloodClone.transform.localPosition = Vector3.zero;
                    BloodClone.gameObject.SetActive(true);

                    Obj.gameObject.GetComponent<RoamAnim1>().Die();
                    Obj.gameObject.tag = "SecondHit";
                    print("This is");
                }
            }
            // Handles objects that were already scored and whose lent Rigidbody has since been
            // removed by the timed Destroy in ForceObj. Collisions between the two colliders are
            // switched off and the object is launched again without adding points. In the call
            // that first scored an object, the Rigidbody that ForceObj just added is still
            // present, so this does nothing then.
            if (Obj.gameObject.tag == "SecondHit")
            {
                if (Obj.gameObject.GetComponent<Rigidbody>() == null)
                {
                    // Once ignored, these two colliders stop producing contacts with each other,
                    // so OnCollisionStay no longer fires for this pair.
                    Physics.IgnoreCollision(Obj.gameObject.GetComponent<Collider>(), GetComponent<Collider>());
                    ForceObj(50, Obj.gameObject);
                }
            }

        }
        // Runs on every call, including steps where nothing scored, so after any contact the
        // display matches ScoreInGame.
        Text_ScoreInGame.text = ScoreInGame.ToString();
    }
    /// <summary>
    /// Gives obj a temporary Rigidbody, retags it SecondHit and pushes it along the dino's movement
    /// vector scaled by speed; three seconds later the Rigidbody is destroyed and the object stays
    /// where it came to rest. Every call site here first checks that obj has no Rigidbody, which
    /// AddComponent needs because a GameObject holds at most one.
    /// </summary>
    private void ForceObj(float speed, GameObject obj)
    {

        obj.AddComponent<Rigidbody>();
        // PlayerPrefs.GetInt returns 0 when the key is unset, so TargetCheck runs unless GameMode
        // is stored as exactly 1.
        if (PlayerPrefs.GetInt(MyGameprefs.GameMode) == 1)
        {
        }
        else
        {
            TargetCheck();
        }
        // Retagged here as well, so objects launched through this method never match a scoring
        // branch again.
        obj.tag = "SecondHit";
        // With speed 50, the force is 50 times DinoMovement, applied in the same frame to the
        // Rigidbody added above.
        obj.GetComponent<Rigidbody>().AddForce(DinoController.myScript.DinoMovement * speed);
        // The timed Destroy removes only the Rigidbody component, not the object; afterwards the
        // SecondHit branch of OnCollisionStay can launch the object again.
        Destroy(obj.GetComponent<Rigidbody>(), 3);
    }
}
