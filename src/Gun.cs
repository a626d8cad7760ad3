/*
 * Aims and fires the player's gun from the cross-platform Mouse X and Mouse Y axes, sets the
 * animator's ShootType to match, and spawns rocket bodies at a timed interval. A boss-style boost
 * lasts until speedBoostToTime, shortening the interval and slowing the game, and is undone once
 * when it ends.
 */
using UnityEngine;

public class Gun : MonoBehaviour
{
    public float speed = 20f;
    /// <summary>
    /// The interval in use, set every Update from fireRateReal or fireRateBoost.
    /// </summary>
    float fireRate = 0.5f;
    public Rigidbody2D rocket;
    PlayerControl playerCtrl;
    Animator anim;

    float timer;
    public float fireRateReal = 0.6f;
    public float fireRateBoost = 0.2f;
    /// <summary>
    /// The Time.time at which the boost ends; 0 means no boost.
    /// </summary>
    public float speedBoostToTime;

    public Sprite normalHead;

    SpriteRenderer ren;

    bool soundOff = false;

    SelectControlType sct;

    void Awake()
    {
        sct = GameObject.Find("Mobile Dual Stick Control Rig").GetComponent<SelectControlType>();

        // The head sprite, animator and PlayerControl come from the root of the hierarchy this gun
        // belongs to.
        ren = transform.root.Find("Header").GetComponent<SpriteRenderer>();
        anim = transform.root.gameObject.GetComponent<Animator>();
        playerCtrl = transform.root.GetComponent<PlayerControl>();
        Debug.Log("gun awake");
        if (PlayerPrefs.GetInt("soundOff") == 1)
        {
            soundOff = true;
        }
        else
        {
            soundOff = false;
        }

    }

    void Update()
    {
        // Time.time advances at the scaled rate, so at a scale of 0.55 the boost lasts longer in
        // real seconds. After it ends the reset runs once: with a boost until 12.0, a frame at
        // 12.1 clears the value, restores the head and sets the scale back to 1.
        if (Time.time <= speedBoostToTime && speedBoostToTime != 0f)
        {
            fireRate = fireRateBoost;
            Time.timeScale = 0.55f;
        } else {
            fireRate = fireRateReal;  
            if (speedBoostToTime > 0f)
            {
                speedBoostToTime = 0f;
                ren.sprite = normalHead;

                Time.timeScale = 1.0f;
            }
        }

        // The vertical bullet speed, equal to the horizontal speed so diagonals fly at 45 degrees.
        float speedY = 0f;


        timer += Time.deltaTime;

        float mouseY = CrossPlatformInput.GetAxis("Mouse Y");
        float mouseX = CrossPlatformInput.GetAxis("Mouse X");

        if (mouseY != 0)
        {
             // The shot only goes diagonally when the stick is pushed almost fully up or down
             // (0.98 or beyond); partial tilts fire level.
             if (mouseY > 0.01 || mouseY < -0.01)
            {
                //  If up or down is pressed directly
                if (mouseY >= 0.98)
                {
                    //  up
                    speedY = speed;
                }
                else if (mouseY <= -0.98)
                {
                    //  down
                    speedY = -speed;
                }
            }
        }

        // 2 is up-diagonal, 3 down-diagonal, 1 level, and 0 means no horizontal input past the
        // 0.01 dead zone.
        if (mouseX != 0 && (mouseX > 0.01 || mouseX < -0.01))
        {
            if (speedY > 0f)
            {
                anim.SetInteger("ShootType", 2);
            }
            else if (speedY < 0f)
            {
                anim.SetInteger("ShootType", 3);
            }
            else
            {
                anim.SetInteger("ShootType", 1);
            }
        }
        else
        {
            anim.SetInteger("ShootType", 0);
        }


        // The timer is reset every fireRate with or without input, so the first shot after idling
        // can wait up to fireRate.
        if (timer > fireRate)
        {
            timer = 0f;
            
            // Every shot needs horizontal input; the sprite angle matches the velocity, 45 or 315
            // when facing right and 135 or 225 when facing left.
            if (mouseX != 0)
            {
                if (mouseX > 0.01 || mouseX < -0.01)
                {
                    if (mouseX > 0f)
                    {
                        float rotateLaserZ = 0.0f;
                        if (speedY > 0f)
                        {
                            rotateLaserZ = 45f;
                        }
                        else if (speedY < 0f)
                        {
                            rotateLaserZ = 315f;
                        }
                        Rigidbody2D bulletInstance = Instantiate(rocket, transform.position, Quaternion.Euler(new Vector3(0, 0, rotateLaserZ))) as Rigidbody2D;
                        bulletInstance.velocity = new Vector2(speed, speedY);
                    }
                    else
                    {
                        float rotateLaserZ = 180.0f;
                        if (speedY > 0f)
                        {
                            rotateLaserZ = 135f;
                        }
                        else if (speedY < 0f)
                        {
                            rotateLaserZ = 225f;
                        }

                        Rigidbody2D bulletInstance = Instantiate(rocket, transform.position, Quaternion.Euler(new Vector3(0, 0, rotateLaserZ))) as Rigidbody2D;
                        bulletInstance.velocity = new Vector2(-speed, speedY);
                    }

                    // Each bullet fired is counted on the player.
                    playerCtrl.testFire++;
                    if (!soundOff)
                    {
                        audio.Play();
                    }


                }
            }
        }

    }


}
