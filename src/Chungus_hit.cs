/*
 * Runs the player character. Each frame it reads flags from its Animator to switch footstep and
 * jump sounds on or off, push the body forward while airborne, clear a fall after two seconds,
 * show stars from the coin count and show the lose screen once HP is gone. Hit and Pick start
 * timed coroutines that briefly enable a hit collider or a pick collider, and Pick also throws a
 * carried box as a new physics object. Trigger callbacks attach the player to moving platforms,
 * swap it for the ball, and apply enemy damage, coins, and deaths by water or rock. Both Animator
 * fields hold the same component, so all flags share one state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine; 
using UnityEngine.UI;

public class Chungus_hit : MonoBehaviour
{
    protected Animator _animatorHit;
    Animator animatorHit;

    protected Animator _animatorFall;
    Animator animatorFall;
    public GameObject hitColl;
    public GameObject JumpAim;
    public float JumpForce;
    public float ballSpeed;
    public float PlayerHP;
   
    public float throwForce;
    public GameObject Platform;
    public GameObject Platform1;
    public GameObject Player;
    public GameObject ChBall;
    public GameObject cameraTarget;
    public GameObject hitDetect;
    public GameObject pickCol;
    public GameObject pickableBox;
    public GameObject boxPref;
    GameObject thrownBox;
    public GameObject actionBtn;
    public GameObject boxAim;
    public GameObject Controls;
    public int Coins;
    public Text coins;
    public GameObject PickEffect;
    GameObject pickEffect;

    public GameObject FallEffect;
    GameObject fallEffect;

    public GameObject SplashEffect;
    GameObject splashEffect;

    /// <summary>
    /// Holds the previous frame's airborne state. The forward push in Update reads it before it is
    /// refreshed, so the push starts and stops one frame after OnGround changes.
    /// </summary>
    bool FlyForvard;
    public float JumpAccel;
    /// <summary>
    /// True from the frame a fall is first seen until standDelay clears the fall flag.
    /// </summary>
    bool standDelayStarted;

    public GameObject Star2;
    public GameObject Star3;
    public GameObject Lose;

    public GameObject footSteps;
    public GameObject jumpSnd;
    public GameObject ouchSnd;



    // Start is called before the first frame update
    void Start()
    {
        animatorHit = GetComponent<Animator>();
        // Both fields get the one Animator on this object, so a flag set through animatorHit is
        // the same flag read through animatorFall.
        animatorFall = GetComponent<Animator>();
        
    }

    // Update is called once per frame
    void Update()
    {
        // One two-second coroutine a fall; it clears the flag when it ends.
        if (animatorFall.GetBool("fall") && !standDelayStarted)
        {
            standDelayStarted = true;
            StartCoroutine(standDelay());
        }

        // Water and Rock set HP straight to 0, and enemy hits subtract one, so each of these ends
        // up here on the next frame; the block repeats every frame while HP stays at or below
        // zero.
        if(PlayerHP <= 0)
        {
            animatorFall.SetBool("Lose", true);
            Lose.SetActive(true);
            Controls.SetActive(false);
            pickableBox.SetActive(false);
            ouchSnd.SetActive(true);
            Destroy(cameraTarget);
        }
        
        // Refreshed every frame, so coins added in OnTriggerEnter appear on the next Update.
        coins.text = "" + Coins;

        if (FlyForvard)
        {
            // The impulse is scaled by the frame's time, so the forward push is the same at any
            // frame rate.
            GetComponent<Rigidbody>().AddForce(transform.forward * JumpAccel * Time.deltaTime, ForceMode.Impulse);
            
        }
        if (!animatorFall.GetBool("OnGround"))
        {
            FlyForvard = true;
        }
        else
        {
            FlyForvard = false;
        }

        // The thresholds add up: at 36 coins both the second and the third star are active, and
        // nothing in this script turns a star off again.
        if (Coins >= 20)
        {
            Star2.SetActive(true);
        }
        if (Coins >= 36)
        {
            Star3.SetActive(true);
        }

        // Later checks override earlier ones within the frame. Example: on the ground with Forward
        // 0.05, footsteps are switched on here and then switched off by the 0.1 check below, so
        // they end the frame off.
        if(animatorFall.GetFloat("Forward") != 0 && animatorFall.GetBool("OnGround"))
        {
            footSteps.SetActive(true);
        }

        if(!animatorFall.GetBool("OnGround"))
        {
            footSteps.SetActive(false);

        }

        if(animatorFall.GetFloat("Forward") <= 0.1)
        {
            footSteps.SetActive(false);
        }

        // The jump sound stays active only while Jump is positive and is deactivated once it is
        // zero or less.
        if(animatorFall.GetFloat("Jump") > 0)
        {
            jumpSnd.SetActive(true);
        }          else
        {
            jumpSnd.SetActive(false);

        }



    }

    /// <summary>
    /// After two seconds it clears the fall flag, which again allows the hit collider in hit() and
    /// enemy damage. It then clears standDelayStarted so a later fall can start a new delay.
    /// </summary>
    public IEnumerator standDelay()
    {
        yield return new WaitForSeconds(2f);
        animatorFall.SetBool("fall", false);
        standDelayStarted = false;
    }

    
    /// <summary>
    /// Starts two separate timers. stopHit clears the Hit flag at 0.1 s, while hit() places the
    /// collider at 0.2 s, so the flag is already off before the collider appears.
    /// </summary>
    public void Hit()
    {
        animatorHit.SetBool("Hit", true);
        StartCoroutine(hit());
        
        StartCoroutine(stopHit());
        
    }
    public IEnumerator stopHit()
    {
        yield return new WaitForSeconds(0.1f);
        animatorHit.SetBool("Hit", false);
    }
    /// <summary>
    /// Copies hitDetect's pose onto hitColl and enables it for 0.1 s. If the player is falling at
    /// the 0.2 s mark, the collider is neither moved nor enabled, but it is still switched off
    /// afterwards.
    /// </summary>
    public IEnumerator hit()
    {
        yield return new WaitForSeconds(0.2f);
        if (!animatorFall.GetBool("fall"))
        {
            hitColl.transform.position = hitDetect.transform.position;
            hitColl.transform.rotation = hitDetect.transform.rotation;
            hitColl.SetActive(true);

        }
        yield return new WaitForSeconds(0.1f);

        hitColl.SetActive(false);
    }

    /// <summary>
    /// An inactive pickableBox means nothing is carried, so the Pick animation plays; an active one
    /// means Throw. pickDelay then does the actual pick or throw.
    /// </summary>
    public void Pick()
    {
        if (!pickableBox.activeInHierarchy)
        {
            animatorHit.SetBool("Pick", true);
        }
        else
        {
            animatorHit.SetBool("Throw", true);
        }

        StartCoroutine(pickDelay());
    }
    /// <summary>
    /// At 0.2 s it enables pickCol for 0.1 s. If a box is carried, it also hides the held box and
    /// launches a fresh boxPref from boxAim. Both animation flags are cleared at 0.5 s, which is
    /// 0.2 + 0.1 + 0.2.
    /// </summary>
    public IEnumerator pickDelay()
    {
        yield return new WaitForSeconds(0.2f);
        pickCol.SetActive(true);
        if (pickableBox.activeInHierarchy)
        {
            
            pickableBox.SetActive(false);
            // A new clone is made for each throw. The field keeps only the latest clone, but each
            // clone is still removed by its own 5 s Destroy.
            thrownBox = Instantiate(boxPref, boxAim.transform.position, boxAim.transform.rotation);
            // The impulse runs along the clone's forward axis, which comes from boxAim's rotation.
            thrownBox.GetComponent<Rigidbody>().AddForce(thrownBox.transform.forward * throwForce, ForceMode.Impulse);
            Destroy(thrownBox, 5);
            animatorHit.SetBool("Carry", false);
        }
        yield return new WaitForSeconds(0.1f);
        pickCol.SetActive(false);
        yield return new WaitForSeconds(0.2f);
        animatorHit.SetBool("Pick", false);
        animatorHit.SetBool("Throw", false);
    }
    
    /// <summary>
    /// Every check is independent, so a collider that matches several conditions runs every
    /// matching branch.
    /// </summary>
    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.name == "platform")
        {
            // As a child of the platform, the player moves with it. OnTriggerExit moves the player
            // back under the Player object.
            transform.parent = Platform.transform;
            
        }
        if(col.gameObject.name =="platform (1)")
        {
            transform.parent = Platform1.transform;
        }

        // Swaps the character for the ball. The ball takes the character's pose, this object is
        // deactivated, which stops its Update and coroutines, and the ball gets a forward impulse.
        // The camera target is reparented so that it follows the ball.
        if (col.gameObject.name == "BallTransform")
        {
            ChBall.transform.position  = gameObject.transform.position;
            ChBall.transform.rotation = gameObject.transform.rotation;
            gameObject.SetActive(false);
            ChBall.SetActive(true);
            ChBall.GetComponent<Rigidbody>().AddForce(ChBall.transform.forward * ballSpeed,ForceMode.Impulse);
            cameraTarget.transform.parent = ChBall.transform;
        }

        if (col.CompareTag("Enemy"))
        {
            // The two-second fall works as a grace period. Example: with HP 3, a touch drops HP to
            // 2 and starts a fall; another touch during the fall leaves HP at 2 but spawns another
            // effect. Once HP reaches 0 the fall branch is skipped and Update shows the lose
            // screen.
            if (!animatorFall.GetBool("fall"))
            {
                PlayerHP--;
            }
            if(PlayerHP >= 1)
            {
                animatorFall.SetBool("fall", true);
                fallEffect = Instantiate(FallEffect, transform.position, Quaternion.Euler(new Vector3(90, 0, 0)));
                Destroy(fallEffect, 3f);
            }
            
            

        }
        if (col.CompareTag("pickable_obj"))
        {
            actionBtn.SetActive(true);
        }
        if (col.CompareTag("Coins"))
        {
            Coins += 1;

            pickEffect = Instantiate(PickEffect, hitDetect.transform.position, transform.rotation);
            Destroy(pickEffect, 2f);
        }

        // Water and Rock both kill at once. Only water spawns a splash, turned 90 degrees about x
        // and removed after 3 s.
        if (col.CompareTag("Water"))
        {
            PlayerHP = 0;

            splashEffect = Instantiate(SplashEffect, transform.position, Quaternion.Euler(new Vector3(90, 0, 0)));
            Destroy(splashEffect, 3f);
        }

        if (col.CompareTag("Rock"))
        {
            PlayerHP = 0;


        }


        
    }
    /// <summary>
    /// Leaving either platform moves the player back under the Player object, not to the scene
    /// root. Leaving a pickable object hides the action button.
    /// </summary>
    private void OnTriggerExit(Collider col)
    {
        if (col.gameObject.name == "platform")
        {
            transform.parent = Player.transform;
            

        }
        if (col.gameObject.name == "platform (1)")
        {
            transform.parent = Player.transform;
        }
        if (col.CompareTag("pickable_obj"))
        {
            actionBtn.SetActive(false);
        }
    }
    
}
