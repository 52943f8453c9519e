/*
 * Moves an animal with a CharacterController toward followPoint on the ground plane, and keeps the
 * legacy Animation on each of its direct children playing the clip that matches its state. Each
 * Update first derives actualMovingState from moveSpeed. It then crossfades clips only when
 * actualState or actualMovingState differs from the values seen last, and counts down clip lengths
 * to swap idle or eating clips. Finally it turns, moves and applies gravity. Other code steers the
 * animal by writing followPoint, moveSpeed and, through setState, actualState, and the clips
 * follow on the next Update.
 */
using UnityEngine;

[RequireComponent (typeof (CharacterController))]
public class AnimalController : MonoBehaviour
{
    public herdController herdParent;
    public Vector2 followPoint;
    public float distanceToPoint;
    public float moveSpeed;
    public animState actualState;
    public moveState actualMovingState;
    /// <summary>
    /// Starts at the default value 0, which is no animState member, so the first Update always
    /// counts as a change and starts the eating clip chosen in Awake.
    /// </summary>
    private animState lastState;
    private moveState lastMoveState;

    private GameObject[] lodObjects;

    public float walkRunThreshold = 5;

    public string animEating = "idleEat";
    public string animDeath = "death";
    public string animWalking = "walk";
    public string animRunning = "galop";
    public string[] animIdle = new string[] { string.Empty };
    public float randomAnimTime = 0.4f;

    public bool follow = true;
    public float minDistance = 2;
    public float gravity = 20.0f;
    private CharacterController controller;
    private bool grounded;
    private float verticalSpeed = 0.0f;
    /// <summary>
    /// Seconds left before the current idle or eating clip is swapped, loaded with the clip length
    /// on the first child.
    /// </summary>
    private float time;

    public enum animState
    {
        moving = 1,
        eating = 2,
        death = 3,
    }

    public enum moveState
    {
        idle = 0,
        walking = 1,
        running = 2,
    }

    void Awake()
    {
        controller = GetComponent<CharacterController>();
        // Every direct child counts as one LOD and needs an Animation holding the clips named by
        // the anim fields, because Update indexes clips by name on each of them.
        lodObjects = new GameObject[transform.childCount];
        int i = 0;
        foreach (Transform child in transform)
        {
            lodObjects[i++] = child.gameObject;
        }
        actualState = animState.eating;
    }

    void Update()
    {
        if (actualState == animState.moving)
        {
            // With walkRunThreshold 5, a moveSpeed of 6 runs, 3 walks, and 0 or -1 idles, with the
            // negative value reset to 0.
            if (moveSpeed > walkRunThreshold)
            {
                actualMovingState = moveState.running;
            }
            else if (moveSpeed > 0)
            {
                actualMovingState = moveState.walking;
            }
            else
            {
                actualMovingState = moveState.idle;
                moveSpeed = 0;
            }
        }

        //setzt die Animationen, wenn sich der Zustand geändert hat
        if (actualState != lastState || actualMovingState != lastMoveState)
        {
            switch (actualState)
            {
                case animState.moving:
                    switch (actualMovingState)
                    {
                        //Idle
                        case moveState.idle:
                            for (int i = 0; i < lodObjects.Length; i++)
                            {
                                // Here each child draws its own idle clip, while the timer further
                                // down uses one clip for all children; time follows child 0 only.
                                string anim = animIdle[Random.Range(0, animIdle.Length)];
                                // Each child starts at a random offset between 0 and
                                // randomAnimTime seconds, so the children are not in step.
                                lodObjects[i].animation[anim].time = Random.Range(0.0f, randomAnimTime);
                                lodObjects[i].animation.CrossFade(anim, .5f);
                                if (i == 0) time = lodObjects[0].animation[anim].length;
                            }
                            break;
                        //Walk
                        case moveState.walking:
                            for (int i = 0; i < lodObjects.Length; i++)
                            {
                                lodObjects[i].animation[animWalking].time = Random.Range(0.0f, randomAnimTime);
                                lodObjects[i].animation.CrossFade(animWalking, .5f);
                            }
                            break;
                        //Run
                        case moveState.running:
                            for (int i = 0; i < lodObjects.Length; i++)
                            {
                                lodObjects[i].animation[animRunning].time = Random.Range(0.0f, randomAnimTime);
                                lodObjects[i].animation.CrossFade(animRunning, .5f);
                            }
                            break;
                    }
                    lastMoveState = actualMovingState;
                    break;
                //Eat
                case animState.eating:
                    for (int i = 0; i < lodObjects.Length; i++)
                    {
                        lodObjects[i].animation[animEating].time = Random.Range(0.0f, randomAnimTime);
                        lodObjects[i].animation.CrossFade(animEating, .5f);
                        time = lodObjects[0].animation[animEating].length;
                    }
                    // moveSpeed is zeroed only on entering eating or death, so a value written
                    // later by other code still moves the animal while it is grounded.
                    moveSpeed = 0;
                    break;
                //Death
                case animState.death:
                    for (int i = 0; i < lodObjects.Length; i++)
                    {
                        // Death uses Play instead of CrossFade, which cuts straight to the clip.
                        lodObjects[i].animation.Play(animDeath);
                    }
                    moveSpeed = 0;
                    break;
            }
            lastState = actualState;
        }


        //Idle Anims abspielen
        if (actualMovingState == moveState.idle && actualState == animState.moving)
        {
            // When the countdown passes zero a new idle clip starts, so a 3 s clip is replaced
            // after about 3 s.
            time -= Time.deltaTime;
            if (time < 0)
            {
                string anim = animIdle[Random.Range(0, animIdle.Length)];
                for (int i = 0; i < lodObjects.Length; i++)
                {
                    lodObjects[i].animation[anim].time = Random.Range(0.0f, randomAnimTime);
                    lodObjects[i].animation.CrossFade(anim, .5f);
                }
                time = lodObjects[0].animation[anim].length;
            }
        }
        //Idle Anims beim Fressen abspielen
        if (actualState == animState.eating)
        {
            time -= Time.deltaTime;
            if (time < 0)
            {
                string anim = animIdle[Random.Range(0, animIdle.Length)];
                // Random.Range(0f, 1f) above 0.2 gives about an 80 percent chance to keep eating
                // and 20 percent to play a random idle clip.
                if (Random.Range(0f, 1f) > 0.2f)
                {
                    anim = animEating;
                }
                for (int i = 0; i < lodObjects.Length; i++)
                {
                    lodObjects[i].animation[anim].time = Random.Range(0.0f, randomAnimTime);
                    lodObjects[i].animation.CrossFade(anim, .5f);
                }
                time = lodObjects[0].animation[anim].length;
            }
        }

        if (follow)
        {
            // The target is looked at from the animal's own height, so it only turns about the
            // vertical axis; followPoint.y is used as world z.
            transform.LookAt(new Vector3(followPoint.x, transform.position.y, followPoint.y));
            // Distance is measured on the x-z plane only; when follow is false, distanceToPoint
            // keeps its last value.
            distanceToPoint = (followPoint - new Vector2(transform.position.x, transform.position.z)).magnitude;
        }

        if (controller.isGrounded)
        {
            grounded = true;
            // A constant downward speed keeps the controller moving into the ground, which
            // CharacterController needs to report isGrounded on the next frame.
            verticalSpeed = -5.0f;
            if (distanceToPoint < minDistance)
            {
                // Inside minDistance the speed is zeroed, and the next Update turns that into the
                // idle moving state.
                moveSpeed = 0;
            }
            controller.Move(transform.forward * moveSpeed * Time.deltaTime);
        }
        else
        {
            if (!grounded)
            {
                verticalSpeed -= gravity * Time.deltaTime;
            }
            else
            {
                // On the first airborne frame grounded is still true, so the -5 is dropped to 0.
                // Gravity then builds the fall on later frames, for example -20 per second with
                // gravity 20.
                verticalSpeed = 0;
                grounded = false;
            }
        }

        controller.Move(transform.up * verticalSpeed * Time.deltaTime);

        untergrundChecker();
    }

    private void untergrundChecker()
    {
        // Anything below y -200 is put back at y 200 with x and z kept, and gravity drops it again
        // from there.
        if (transform.position.y < -200)
        {
            Vector3 pos = transform.position;
            pos.y = 200;
            transform.position = pos;
        }
    }

    public void setState(AnimalController.animState state)
    {
        // Only stores the state; the clips change on the next Update.
        actualState = state;
    }
}
