/*
 * Scores the objects the dinosaur keeps touching and tracks mission targets. Each contact in
 * OnCollisionStay is matched by tag. A still-static object (one with no Rigidbody yet) earns
 * points, shows a floating score and is handed to ForceObj. ForceObj gives it a Rigidbody, retags
 * it SecondHit and pushes it along the movement vector published by DinoController. Counted
 * categories are compared with the targets held by CityTaskScript, and TargetCheck raises
 * Is_LeveComplete once every counter reaches its target. People are scored only while the cached
 * dinosaur Animator reports an attack.
 */
using UnityEngine;

public class DinoCollider : MonoBehaviour
{
    /// <summary>
    /// Static reference assigned in Awake so other scripts can reach this component; if several
    /// instances wake, the last one overwrites it.
    /// </summary>
    public static DinoCollider myScript;
    /// <summary>
    /// Per-category hit counters, each compared with the matching CityTaskScript target. Several
    /// tags share a counter: every tree tag adds to Count_Tree, and Home_Container and SignBoard
    /// both add to Count_HouserTrailer.
    /// </summary>
    public int Count_Hydrant=0;
    public int Count_ElectroBox=0;
    public int Count_Tree=0;
    public int Count_MailBox=0;
    public int Count_HouserTrailer=0;
    public int Count_Vehicles =0;
    public int Count_Streetlight = 0;
    public int Count_People = 0;
    public int Count_Dumpster=0;
    public int Count_Electricpole = 0;
    /// <summary>
    /// Running total written to Text_ScoreInGame at the end of every OnCollisionStay call and
    /// inside ForceObj.
    /// </summary>
    public int ScoreInGame = 0;
    /// <summary>
    /// Set to true by TargetCheck once all targets are met; nothing in this class sets it back to
    /// false.
    /// </summary>
    public bool Is_LeveComplete = false;
    public GUIText Text_ScoreInGame;
    /// <summary>
    /// Effect prefab cloned onto each person that is scored.
    /// </summary>
    public GameObject BloodPart;
    GameObject BloodClone;
    void Awake()
    {
        //---- Getting Reference ---
        myScript = this;
    }

    // Use this for initialization
    void Start()
    {
        // An object tagged Dino with an Animator must exist, because FindGameObjectWithTag returns
        // null when none is found and the next line would then throw. That Animator is read on
        // every contact to gate the scoring of people.
        var dino = GameObject.FindGameObjectWithTag("Dino");
        anim = dino.GetComponent<Animator>();
    }

    /// <summary>
    /// Runs on every physics step while a contact lasts, so each branch requires the object to have
    /// no Rigidbody. ForceObj adds one and retags the object, which stops it from being scored
    /// again on later steps. The branches are separate ifs rather than else-ifs, but the retag
    /// means no later branch in the same call matches the object again.
    /// </summary>
    void OnCollisionStay(Collision Obj)
    {

        if (Obj.gameObject.tag == "Hydrant" && Obj.gameObject.GetComponent<Rigidbody>() == null)
        {
            Count_Hydrant += 1;
            ScoreInGame += 5;
            Text_Up.myScript.TextUpClone(PlayArea.myScript.Text_Score, 5, Obj.transform.position);
            // Every struck object gets a fresh Rigidbody of default mass, so this factor alone
            // sets how hard it is thrown compared with other objects: hydrants at 100 fly much
            // further than big trees at 15.
            ForceObj(100, Obj.gameObject);
            // Worked example with a hydrant target of 3: hits one to three each add 1 to
            // TargetCountDone and show 1/3, 2/3 and 3/3. A fourth hit still scores 5, but 4 <= 3
            // fails, so the done count and label stay as they are. A target of 0 skips this block
            // entirely.
            if (CityTaskScript.myScript.Count_Hydrant > 0 && Count_Hydrant <= CityTaskScript.myScript.Count_Hydrant)
            {
                CityTaskScript.myScript.TargetCountDone += 1;
                // The label shows count/target, for example 2/5. Label slots are shared: LoadText1
                // by hydrants and vehicles, LoadText2 by street lights and electric boxes,
                // LoadText3 by trees and people, LoadText4 by mailboxes and dumpsters, LoadText5
                // by electric poles and the trailer counter.
                TextForTargets.myScript.LoadText1(Count_Hydrant.ToString() + "/" + CityTaskScript.myScript.Count_Hydrant.ToString());
                TargetCheck();
            }
            print("Count  Hydrant : " + Count_Hydrant.ToString());

        }
        if (Obj.gameObject.tag == "ElectroPole" && Obj.gameObject.GetComponent<Rigidbody>() == null)
        {
            Count_Electricpole = Count_Electricpole + 1;
            ScoreInGame += 10;
            Text_Up.myScript.TextUpClone(PlayArea.myScript.Text_Score, 10, Obj.transform.position);
            ForceObj(60, Obj.gameObject);
            if (CityTaskScript.myScript.Count_Electricpole > 0 && Count_Electricpole <= CityTaskScript.myScript.Count_Electricpole)
            {
                CityTaskScript.myScript.TargetCountDone += 1;
                TextForTargets.myScript.LoadText5(Count_Electricpole.ToString() + "/" + CityTaskScript.myScript.Count_Electricpole.ToString());
                TargetCheck();
            }
        }
        // Wooden fences add 2 points but show no floating score and count toward no target.
        if (Obj.gameObject.tag == "WoodFench" && Obj.gameObject.GetComponent<Rigidbody>() == null)
        {
            ScoreInGame += 2;
            ForceObj(50, Obj.gameObject);

        }


        if (Obj.gameObject.tag == "StreetLight" && Obj.gameObject.GetComponent<Rigidbody>() == null)
        {
            Count_Streetlight = Count_Streetlight + 1;
            ScoreInGame += 4;
            Text_Up.myScript.TextUpClone(PlayArea.myScript.Text_Score, 4, Obj.transform.position);
            ForceObj(100, Obj.gameObject);
            if (CityTaskScript.myScript.Count_StreetLight > 0 && Count_Streetlight <= CityTaskScript.myScript.Count_StreetLight)
            {
                CityTaskScript.myScript.TargetCountDone += 1;
                TextForTargets.myScript.LoadText2(Count_Streetlight.ToString() + "/" + CityTaskScript.myScript.Count_StreetLight.ToString());
                TargetCheck();
            }

        }

        if (Obj.gameObject.tag == "MailBox" && Obj.gameObject.GetComponent<Rigidbody>() == null)
        {
            Count_MailBox = Count_MailBox + 1;
            ScoreInGame += 2;
            Text_Up.myScript.TextUpClone(PlayArea.myScript.Text_Score, 2, Obj.transform.position);
            ForceObj(50, Obj.gameObject);
            if (CityTaskScript.myScript.Count_MailBox > 0 && Count_MailBox <= CityTaskScript.myScript.Count_MailBox)
            {
                CityTaskScript.myScript.TargetCountDone += 1;
                TextForTargets.myScript.LoadText4(Count_MailBox.ToString() + "/" + CityTaskScript.myScript.Count_MailBox.ToString());
                TargetCheck();
            }

        }
        // All four tree tags feed Count_Tree and the same label; only points and push factor
        // differ: palm 5 and 50, big 7 and 15, tall 8 and 20, fat 10 and 17.
        if (Obj.gameObject.tag == "Tree_Palm" && Obj.gameObject.GetComponent<Rigidbody>() == null)
        {
            Count_Tree = Count_Tree + 1;
            ScoreInGame += 5;
            Text_Up.myScript.TextUpClone(PlayArea.myScript.Text_Score, 5, Obj.transform.position);
            ForceObj(50, Obj.gameObject);
            if (CityTaskScript.myScript.Count_Tree > 0 && Count_Tree <= CityTaskScript.myScript.Count_Tree)
            {
                CityTaskScript.myScript.TargetCountDone += 1;
                TextForTargets.myScript.LoadText3(Count_Tree.ToString() + "/" + CityTaskScript.myScript.Count_Tree.ToString());
                TargetCheck();
            }
        }

        if (Obj.gameObject.tag == "Tree_Big" && Obj.gameObject.GetComponent<Rigidbody>() == null)
        {
            Count_Tree = Count_Tree + 1;
            ScoreInGame += 7;
            Text_Up.myScript.TextUpClone(PlayArea.myScript.Text_Score, 7, Obj.transform.position);
            ForceObj(15, Obj.gameObject);

            if (CityTaskScript.myScript.Count_Tree > 0 && Count_Tree <= CityTaskScript.myScript.Count_Tree)
            {
                CityTaskScript.myScript.TargetCountDone += 1;
                TextForTargets.myScript.LoadText3(Count_Tree.ToString() + "/" + CityTaskScript.myScript.Count_Tree.ToString());
                TargetCheck();
            }
        }
        if (Obj.gameObject.tag == "Tree_Tall" && Obj.gameObject.GetComponent<Rigidbody>() == null)
        {
            ScoreInGame += 8;
            Text_Up.myScript.TextUpClone(PlayArea.myScript.Text_Score, 8, Obj.transform.position);
            ForceObj(20, Obj.gameObject);
            // The counter rises after ForceObj here, so the TargetCheck that ForceObj runs sees
            // the previous tree count. The TargetCheck inside the block below sees the new count.
            Count_Tree = Count_Tree + 1;
            if (CityTaskScript.myScript.Count_Tree > 0 && Count_Tree <= CityTaskScript.myScript.Count_Tree)
            {
                CityTaskScript.myScript.TargetCountDone += 1;
                TextForTargets.myScript.LoadText3(Count_Tree.ToString() + "/" + CityTaskScript.myScript.Count_Tree.ToString());
                TargetCheck();
            }
        }
        if (Obj.gameObject.tag == "Tree_Fat" && Obj.gameObject.GetComponent<Rigidbody>() == null)
        {
            Count_Tree = Count_Tree + 1;
            ScoreInGame += 10;
            Text_Up.myScript.TextUpClone(PlayArea.myScript.Text_Score, 10, Obj.transform.position);
            ForceObj(17, Obj.gameObject);
            if (CityTaskScript.myScript.Count_Tree > 0 && Count_Tree <= CityTaskScript.myScript.Count_Tree)
            {
                CityTaskScript.myScript.TargetCountDone += 1;
                TextForTargets.myScript.LoadText3(Count_Tree.ToString() + "/" + CityTaskScript.myScript.Count_Tree.ToString());
                TargetCheck();
            }
        }
        // Home containers and the signboards further down both add to Count_HouserTrailer and are
        // checked against CityTaskScript.Count_HouseTrailer.
        if (Obj.gameObject.tag == "Home_Container" && Obj.gameObject.GetComponent<Rigidbody>() == null)
        {
            ScoreInGame += 15;
            Text_Up.myScript.TextUpClone(PlayArea.myScript.Text_Score, 15, Obj.transform.position);
            ForceObj(15, Obj.gameObject);
            Count_HouserTrailer += 1;
            if (CityTaskScript.myScript.Count_HouseTrailer > 0 && Count_HouserTrailer <= CityTaskScript.myScript.Count_HouseTrailer)
            {
                CityTaskScript.myScript.TargetCountDone += 1;
                TextForTargets.myScript.LoadText5(Count_HouserTrailer.ToString() + "/" + CityTaskScript.myScript.Count_HouseTrailer.ToString());
                TargetCheck();
            }
        }

        if (Obj.gameObject.tag == "Dumpster" && Obj.gameObject.GetComponent<Rigidbody>() == null)
        {
            Count_Dumpster = Count_Dumpster + 1;
            ScoreInGame += 5;
            Text_Up.myScript.TextUpClone(PlayArea.myScript.Text_Score, 5, Obj.transform.position);
            ForceObj(25, Obj.gameObject);
            if (CityTaskScript.myScript.Count_Dumpster > 0 && Count_Dumpster <= CityTaskScript.myScript.Count_Dumpster)
            {
                CityTaskScript.myScript.TargetCountDone += 1;
                TextForTargets.myScript.LoadText4(Count_Dumpster.ToString() + "/" + CityTaskScript.myScript.Count_Dumpster.ToString());
                TargetCheck();
            }

        }

        // Garbage cans, garbage bags, road barriers, wooden chairs, benches, paper boxes and iron
        // fences only score and get pushed; none of them counts toward a target.
        if (Obj.gameObject.tag == "GarbageCan" && Obj.gameObject.GetComponent<Rigidbody>() == null)
        {
            ForceObj(30, Obj.gameObject);
            ScoreInGame += 3;
            Text_Up.myScript.TextUpClone(PlayArea.myScript.Text_Score, 3, Obj.transform.position);
        }

        if (Obj.gameObject.tag == "GarbageBag" && Obj.gameObject.GetComponent<Rigidbody>() == null)
        {
            ScoreInGame += 3;
            Text_Up.myScript.TextUpClone(PlayArea.myScript.Text_Score, 3, Obj.transform.position);
            ForceObj(45, Obj.gameObject);
        }

        if (Obj.gameObject.tag == "Electric_Boxes" && Obj.gameObject.GetComponent<Rigidbody>() == null)
        {
            ForceObj(45, Obj.gameObject);
            // As with tall trees, ForceObj has already run its TargetCheck before this increment,
            // so only the check inside the target block sees the new box count.
            Count_ElectroBox = Count_ElectroBox + 1;
            ScoreInGame += 5;
            Text_Up.myScript.TextUpClone(PlayArea.myScript.Text_Score, 5, Obj.transform.position);
            if (CityTaskScript.myScript.Count_ElectrcBox > 0 && Count_ElectroBox <= CityTaskScript.myScript.Count_ElectrcBox)
            {
                CityTaskScript.myScript.TargetCountDone += 1;
                TextForTargets.myScript.LoadText2(Count_ElectroBox.ToString() + "/" + CityTaskScript.myScript.Count_ElectrcBox.ToString());
                TargetCheck();
            }
        }

        if (Obj.gameObject.tag == "RoadBarrier" && Obj.gameObject.GetComponent<Rigidbody>() == null)
        {
            ScoreInGame += 3;
            Text_Up.myScript.TextUpClone(PlayArea.myScript.Text_Score, 3, Obj.transform.position);
            ForceObj(45, Obj.gameObject);

        }

        if (Obj.gameObject.tag == "SignBoard" && Obj.gameObject.GetComponent<Rigidbody>() == null)
        {
            ScoreInGame += 10;
            Text_Up.myScript.TextUpClone(PlayArea.myScript.Text_Score, 10, Obj.transform.position);
            ForceObj(55, Obj.gameObject);
            Count_HouserTrailer += 1;
            if (CityTaskScript.myScript.Count_HouseTrailer > 0 && Count_HouserTrailer <= CityTaskScript.myScript.Count_HouseTrailer)
            {
                CityTaskScript.myScript.TargetCountDone += 1;
                TextForTargets.myScript.LoadText5(Count_HouserTrailer.ToString() + "/" + CityTaskScript.myScript.Count_HouseTrailer.ToString());
                TargetCheck();
            }
        }



        if (Obj.gameObject.tag == "Chair_Wood" && Obj.gameObject.GetComponent<Rigidbody>() == null)
        {
            ScoreInGame += 3;
            Text_Up.myScript.TextUpClone(PlayArea.myScript.Text_Score, 3, Obj.transform.position);
            ForceObj(60, Obj.gameObject);

        }
        if (Obj.gameObject.tag == "Bench" && Obj.gameObject.GetComponent<Rigidbody>() == null)
        {
            ForceObj(30, Obj.gameObject);
            ScoreInGame += 4;
            Text_Up.myScript.TextUpClone(PlayArea.myScript.Text_Score, 4, Obj.transform.position);
        }
        if (Obj.gameObject.tag == "Box_Paper" && Obj.gameObject.GetComponent<Rigidbody>() == null)
        {
            ScoreInGame += 3;
            Text_Up.myScript.TextUpClone(PlayArea.myScript.Text_Score, 3, Obj.transform.position);
            ForceObj(50, Obj.gameObject);

        }
        if (Obj.gameObject.tag == "Fench_Iron" && Obj.gameObject.GetComponent<Rigidbody>() == null)
        {
            ScoreInGame += 5;
            Text_Up.myScript.TextUpClone(PlayArea.myScript.Text_Score, 5, Obj.transform.position);
            ForceObj(60, Obj.gameObject);

        }

        if (Obj.gameObject.tag == "Vehicle" && Obj.gameObject.GetComponent<Rigidbody>() == null)
        {
            // The vehicle's Animator is disabled before the push so its animation no longer sets
            // the transform that the new Rigidbody moves. Objects with this tag must therefore
            // carry an Animator.
            Sound_Car.GetComponent<AudioSource>().Play();
            ScoreInGame += 20;
            Text_Up.myScript.TextUpClone(PlayArea.myScript.Text_Score, 20, Obj.transform.position);
            Count_Vehicles += 1;
            Obj.gameObject.GetComponent<Animator>().enabled = false;
            ForceObj(60, Obj.gameObject);
            if (CityTaskScript.myScript.Count_Vehicles > 0 && Count_Vehicles <= CityTaskScript.myScript.Count_Vehicles)
            {
                CityTaskScript.myScript.TargetCountDone += 1;
                TextForTargets.myScript.LoadText1(Count_Vehicles.ToString() + "/" + CityTaskScript.myScript.Count_Vehicles.ToString());
                TargetCheck();
            }
        }

        // Older vehicles score 15 and are pushed, but they keep their Animator and count toward no
        // target.
        if (Obj.gameObject.tag == "VehicleOld" && Obj.gameObject.GetComponent<Rigidbody>() == null)
        {
            Sound_Car.GetComponent<AudioSource>().Play();
            ScoreInGame += 15;
            Text_Up.myScript.TextUpClone(PlayArea.myScript.Text_Score, 15, Obj.transform.position);
            ForceObj(60, Obj.gameObject);
        }

        // People are scored only while the dinosaur Animator's Attack integer equals 1; at other
        // times, touching them does nothing in this method.
        if (anim.GetInteger("Attack") == 1)
        {
            // People are not pushed. Instead, the branch retags them People2 at its end, a tag no
            // branch matches, and that is what prevents repeat scoring, since the Rigidbody check
            // would still pass.
            if (Obj.gameObject.tag == "People" && Obj.gameObject.GetComponent<Rigidbody>() == null)
            {
                if (Obj.gameObject.GetComponent<PeopleRunning>() != null)
                {
                    Obj.gameObject.GetComponent<PeopleRunning>().enabled = false;
                }

                // This branch sets CurrentAnimation to 2, while the PeopleNew branch below sets
                // CharAnimCount to 10; apart from that the two branches behave the same.
                Obj.gameObject.GetComponent<Animator>().SetInteger("CurrentAnimation", 2);
                ScoreInGame += 25;
                Text_Up.myScript.TextUpClone(PlayArea.myScript.Text_Score, 25, Obj.transform.position);
                Text_ScoreInGame.text = ScoreInGame.ToString();
                Sound_Human.GetComponent<AudioSource>().Play();
                // Cloned at the origin, then parented to the person and zeroed locally so the
                // effect sits on the person's pivot. SetActive(true) makes the clone visible even
                // if the prefab is stored inactive.
                BloodClone = Instantiate(BloodPart, new Vector3(0, 0, 0), Quaternion.identity);
                BloodClone.transform.parent = Obj.gameObject.transform;
                BloodClone.transform.localPosition = Vector3.zero;
                BloodClone.gameObject.SetActive(true);
                Count_People += 1;
                if (CityTaskScript.myScript.Count_People > 0 && Count_People <= CityTaskScript.myScript.Count_People)
                {
                    CityTaskScript.myScript.TargetCountDone += 1;
                    TextForTargets.myScript.LoadText3(Count_People.ToString() + "/" + CityTaskScript.myScript.Count_People.ToString());
                    TargetCheck();
                }
                Obj.gameObject.tag = "People2";

            }

            if (Obj.gameObject.tag == "PeopleNew" && Obj.gameObject.GetComponent<Rigidbody>() == null)
            {
                if (Obj.gameObject.GetComponent<PeopleRunning>() != null)
                {
                    Obj.gameObject.GetComponent<PeopleRunning>().enabled = false;
                }
                Obj.gameObject.GetComponent<Animator>().SetInteger("CharAnimCount", 10);
                ScoreInGame += 25;
                Text_Up.myScript.TextUpClone(PlayArea.myScript.Text_Score, 25, Obj.transform.position);
                Text_ScoreInGame.text = ScoreInGame.ToString();
                Sound_Human.GetComponent<AudioSource>().Play();
                BloodClone = Instantiate(BloodPart, new Vector3(0, 0, 0), Quaternion.identity);
                BloodClone.transform.parent = Obj.gameObject.transform;
                BloodClone.transform.localPosition = Vector3.zero;
                BloodClone.gameObject.SetActive(true);
                Count_People += 1;
                if (CityTaskScript.myScript.Count_People > 0 && Count_People <= CityTaskScript.myScript.Count_People)
                {
                    CityTaskScript.myScript.TargetCountDone += 1;
                    TextForTargets.myScript.LoadText3(Count_People.ToString() + "/" + CityTaskScript.myScript.Count_People.ToString());
                    TargetCheck();
                }
                Obj.gameObject.tag = "People2";

            }
        }
        // Already-pushed objects keep the SecondHit tag. Once their Rigidbody has been destroyed
        // three seconds later they are static again, and a new contact pushes them again with
        // factor 60 and no points.
        if (Obj.gameObject.tag == "SecondHit" && Obj.gameObject.GetComponent<Rigidbody>() == null)
        {
            ForceObj(60, Obj.gameObject);
        }
        Text_ScoreInGame.text = ScoreInGame.ToString();
    }

    /// <summary>
    /// Objects carrying the AudioSource components played when objects, people or vehicles are hit.
    /// </summary>
    public GameObject Sound_HumanSmash;
    public GameObject Sound_Finish;
    public GameObject Sound_Hits;
    public GameObject Sound_Human;
    public GameObject Sound_Car;
    /// <summary>
    /// Animator of the Dino-tagged object, cached in Start and read for its Attack integer.
    /// </summary>
    public Animator anim;
    /// <summary>
    /// Outside GameMode 1 this first runs TargetCheck, then plays the hit sound, adds a Rigidbody,
    /// retags the object and applies DinoMovement times speed as a force. Example: vertical axis 1
    /// and MoveSpeed 30 give a movement vector of length 30, so speed 100 applies a force of 3000
    /// along the dinosaur's facing axis. With the stick released the vector is zero and the object
    /// gets no push.
    /// </summary>
    void ForceObj(float speed, GameObject obj)
    {
          if (PlayerPrefs.GetInt(MyGameprefs.GameMode) != 1)
        {
            TargetCheck();
            
        }
        Sound_Hits.GetComponent<AudioSource>().Play();
        obj.gameObject.AddComponent<Rigidbody>();
        obj.gameObject.tag = "SecondHit";
        obj.GetComponent<Rigidbody>().AddForce(DinoController.myScript.DinoMovement * speed);

        // Destroying the Rigidbody after 3 seconds leaves the object as a static collider wherever
        // it has come to rest.
        Destroy(obj.GetComponent<Rigidbody>(), 3.0f);
        Text_ScoreInGame.text = ScoreInGame.ToString();
    }

    void AddWeight(float Weight, GameObject obj)
    {
        obj.gameObject.AddComponent<Rigidbody>();
        obj.GetComponent<Rigidbody>().mass = Weight;
        Destroy(obj.GetComponent<Rigidbody>(), 3.0f);

    }


    /// <summary>
    /// Checks completion outside GameMode 1. Every counter must be at least its CityTaskScript
    /// target, so a target of 0 counts as met and a counter past its target still passes. It is
    /// called from ForceObj and after each in-range target update, and it only ever sets
    /// Is_LeveComplete to true.
    /// </summary>
    void TargetCheck()
    {

        if (PlayerPrefs.GetInt(MyGameprefs.GameMode) != 1)
        {
            if (Count_Hydrant >= CityTaskScript.myScript.Count_Hydrant &&
            Count_ElectroBox >= CityTaskScript.myScript.Count_ElectrcBox &&
            Count_Tree >= CityTaskScript.myScript.Count_Tree &&
            Count_MailBox >= CityTaskScript.myScript.Count_MailBox &&
            Count_HouserTrailer >= CityTaskScript.myScript.Count_HouseTrailer &&
            Count_Vehicles >= CityTaskScript.myScript.Count_Vehicles &&
            Count_Streetlight >= CityTaskScript.myScript.Count_StreetLight &&
            Count_People >= CityTaskScript.myScript.Count_People &&
            Count_Dumpster >= CityTaskScript.myScript.Count_Dumpster &&
            Count_Electricpole >= CityTaskScript.myScript.Count_Electricpole)
            {
                print("Level Complete");
                print("Count  Hydrant : " + Count_Hydrant.ToString());
                Is_LeveComplete = true;
            }
        }

    }
}
