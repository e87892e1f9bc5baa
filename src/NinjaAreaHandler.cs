/*
 * Drives a trigger zone for close combat with colliders tagged "Ninja". On entry, if EnemyNinja is
 * not "Untagged", it shows both health bars and the attack button, hides jump, and makes the
 * player weapons' MeshColliders solid and enabled. It also yaws the follow camera by 290 degrees
 * on entry and back on exit. While a "Ninja" stays inside, the enemy faces the player, or the
 * combat UI is hidden if the enemy has become untagged. Exit restores the jump button and turns
 * the weapon colliders back into disabled triggers.
 */
using UnityEngine;

public class NinjaAreaHandler : MonoBehaviour {
    public GameObject PlayerNinja, EnemyNinja;
    private bool animWait = true;
    public GameObject[] Playerweapons;
    public GameObject EnemyHealth, PlayerHealth, EnemyHealthbg, PlayerHealthbg;
    

    private string[] PlayerAnims = new string[] { 
         
        "S_1H_5X_Combo","S_1H_360_Jump_swing",   
        "S_1H_sword_parry_low_front",
        "S_1H_sword_swing_high_straight_down",   
        "S_1H_sword_swing_right",
        "S_1H_sword_thrust",
        "S_2W_L_parry_mid_front", 
        "S_2W_L_swing_right",
        "S_2W_R_parry_front",
        "S_2W_R_swing_left",
        "S_2W_R_swing_right",
        "S_2W_scissors_bow",       
        "S_2W_Smash Frenzy_on_place",        
        "S_2W_windmill_bow_01",
        "S_arm_kick_right",
        "S_1H_360_Jump_swing"
    };
    private string[] AttackAnims = new string[]{
        "attack_idle", "attack_shootreload"

                                                };
    public GameObject SmoothFollowToLOOkAt;
    public GameObject AttackButton, jumpButton;

	// Use this for initialization
	void Start () {
        // The handler plays one of the AttackAnims clips on PlayerNinja's legacy Animation
        // component.
        AttackButton.GetComponent<DialogButton>().TouchDown_Click_Event += AttackButton_Click_Event;
	}

    void AttackButton_Click_Event(GameObject obj)
    {
        // Random.Range with int bounds excludes the upper bound, so index is 0 or 1 for the
        // two-entry AttackAnims.
        var index = Random.Range(0, AttackAnims.Length);
        PlayerNinja.animation.Play(AttackAnims[index]);
    }
	void Update () {
       

    }
    /// <summary>
    /// Static, so every NinjaAreaHandler shares it. It is cleared after the first "Ninja" entry and
    /// set again on exit, so a second entry before an exit does not rotate the camera again.
    /// </summary>
    public static bool turnOnEntry = true;
    void OnTriggerEnter(Collider OtherTrigger)
    {
        Debug.Log(OtherTrigger.collider.transform.parent.name + " ::::::::::::ONTriggerEnter:::::::::::::::::");
        if (OtherTrigger.gameObject.collider.tag == "Ninja")
        {
            // The enemy's own tag decides whether combat starts. When it is "Untagged", entry
            // changes no UI or weapons.
            if (EnemyNinja.tag != "Untagged")
            {
                EnemyHealth.SetActive(true);
                PlayerHealth.SetActive(true);
                EnemyHealthbg.SetActive(true);
                PlayerHealthbg.SetActive(true);
            
        
            AttackButton.SetActive(true);
            jumpButton.SetActive(false);
            
                foreach (var item in Playerweapons)
                {
                    item.GetComponent<MeshCollider>().isTrigger = false;
                    item.GetComponent<MeshCollider>().enabled = true;
                }
            }

        }
        if (turnOnEntry && OtherTrigger.gameObject.collider.tag == "Ninja")
        {
            // Only a "Ninja" turns the camera, as only a "Ninja" exit turns it back. The turn is
            // skipped while ENinjaScript.cameraTurned is set, and exit checks the same flag, so the
            // camera returns to where it started only if cameraTurned has not changed in between.
            if(!ENinjaScript.cameraTurned)
            SmoothFollowToLOOkAt.transform.Rotate(new Vector3(0,290,0));
            turnOnEntry = false;
        }
    }
    void OnTriggerStay(Collider OtherTrigger)
    {
        // Runs on every physics step while a collider remains inside the zone.
        if (OtherTrigger.gameObject.collider.tag == "Ninja")
        {
          if (EnemyNinja.tag != "Untagged")
            {
                   EnemyNinja.transform.LookAt(PlayerNinja.transform);
            }
             
           else
            {
                // When the enemy becomes untagged mid-stay, the combat UI is hidden and jump
                // returns. The weapon colliders stay enabled until exit.
                EnemyHealth.SetActive(false);
                PlayerHealth.SetActive(false);
                EnemyHealthbg.SetActive(false);
                PlayerHealthbg.SetActive(false);
                AttackButton.SetActive(false);
                jumpButton.SetActive(true);
            }

        }

        // Runs for every staying collider, tagged or not, and keeps the weapons non-trigger. It
        // does not change whether their colliders are enabled.
        foreach (var item in Playerweapons)
         {
             item.GetComponent<MeshCollider>().isTrigger = false;

        }
    }
    void OnTriggerExit(Collider OtherTrigger)
    {
        Debug.Log(OtherTrigger.collider.tag + " ::::::::::::ONTriggerExit:::::::::::::::::");
        if (OtherTrigger.gameObject.collider.tag == "Ninja")
        {
            // Undoes the +290 entry yaw, but only if ENinjaScript.cameraTurned is still false at
            // exit.
            if(!ENinjaScript.cameraTurned)
            SmoothFollowToLOOkAt.transform.Rotate(new Vector3(0, -290, 0));
            turnOnEntry = true;
            EnemyHealth.SetActive(false); 
                PlayerHealth.SetActive(false);
                EnemyHealthbg.SetActive(false);
                PlayerHealthbg.SetActive(false);
            
            AttackButton.SetActive(false);
            jumpButton.SetActive(true);
            foreach (var item in Playerweapons)
            {
                // Disabled trigger colliders on the weapons take no part in collisions or trigger
                // events outside the zone.
                item.GetComponent<MeshCollider>().isTrigger = true;
                item.GetComponent<MeshCollider>().enabled=false;
            }
        }
    }
}
