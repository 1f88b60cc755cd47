/*
 * Sets a player character's base stats from a character id, and turns the player body and weapon
 * arm to follow input. dataset fills stats on this instance, partly members not declared here, and
 * maps several ids onto the same four character kinds. all_rotate is static and works only on the
 * transforms and scene objects it reaches. On Android it reads two joysticks, on the Windows
 * editor or player it reads the horizontal axis and the left mouse button, and on any other
 * platform it does nothing. On both platforms aiming takes priority over moving: while aiming,
 * facing and arm angle follow the aim, otherwise only facing follows movement.
 */
using UnityEngine;

namespace gameobjects
{
    public class playerclass : creature
    {
        public player_types player_type;
        /// <summary>
        /// attackspeed, ballspeed and duringtime are not set by dataset, so they keep whatever they
        /// held before.
        /// </summary>
        public float attackspeed;
        public float ballspeed;
        public float duringtime;
        /// <summary>
        /// dataset leaves gang_air, max_gang_air and gang_air_recovery at 0 for every kind but
        /// shenji, which starts with gang_air equal to its maximum of 20.
        /// </summary>
        public float gang_air;
        public float max_gang_air;
        public float gang_air_recovery;
        public int no_hurt_time;
        public float kill_recovery;
        /// <summary>
        /// Ids 1, 4 and 6 give fengu, 2 gives wanhua, 3 and 5 give shenji, and 7 gives kui. Any
        /// other id matches no case and leaves every field as it was. Each case sets hp to maxhp
        /// after setting maxhp, so a matched character starts at full health; for example, id 3
        /// gives maxhp 100 and hp 100.
        /// </summary>
        public void dataset(int _id, GameObject player_gameobjects)
        {
            switch (_id)
            {
                case 1:
                case 4:
                case 6:
                    creature_gameobject = player_gameobjects;
                    id = _id;
                    no_hurt_time = 0;
                    name = "焚谷";
                    player_type = player_types.fengu;
                    movespeed = 80;
                    maxhp = 150;
                    recovery = 0;
                    gang_air = 0;
                    gang_air_recovery = 0;
                    max_gang_air = 0;
                    hp = maxhp;
                    kill_recovery = 0;
                    break;
                case 2:
                    creature_gameobject = player_gameobjects;
                    id = _id;
                    name = "万华";
                    no_hurt_time = 0;
                    player_type = player_types.wanhua;
                    movespeed = 85;
                    maxhp = 120;
                    recovery = 0;
                    gang_air = 0;
                    gang_air_recovery = 0;
                    max_gang_air = 0;
                    hp = maxhp;
                    kill_recovery = 0;
                    break;
                case 5:
                case 3:
                    creature_gameobject = player_gameobjects;
                    id = _id;
                    name = "神机";
                    no_hurt_time = 0;
                    player_type = player_types.shenji;
                    movespeed = 77;
                    maxhp = 100;
                    recovery = 0;
                    // max_gang_air is set before gang_air, so the starting value copies 20 rather
                    // than an older maximum.
                    max_gang_air = 20;
                    gang_air = max_gang_air;
                    gang_air_recovery = 0.5f;
                    hp = maxhp;
                    kill_recovery = 0;
                    break;
                case 7:
                    creature_gameobject = player_gameobjects;
                    id = _id;
                    no_hurt_time = 0;
                    name = "葵";
                    player_type = player_types.kui;
                    movespeed = 80;
                    maxhp = 130;
                    recovery = 0;
                    gang_air = 0;
                    gang_air_recovery = 0;
                    max_gang_air = 0;
                    hp = maxhp;
                    kill_recovery = 0;
                    break;

            }
        }
        /// <summary>
        /// The body faces right with localScale.x at 1 and left with -1, and the arm is aimed by
        /// writing a world z rotation in degrees. Scene objects named "player" and "arm" with
        /// player_s and arm components must exist, and armtransform needs an arm component. On
        /// Android, left and right must be non-null.
        /// </summary>
        public static void all_rotate(Joystick left, Joystick right, Transform playertransform, Transform armtransform)
        {
            bool right_can_rotate = false;
            bool left_can_rotate = false;

            if (Application.platform == RuntimePlatform.Android)
            {
                // A stick counts as held when either axis is nonzero, because the sum of absolute
                // values is 0 only at rest.
                if (Mathf.Abs(left.Vertical) + Mathf.Abs(left.Horizontal) == 0)
                {
                    left_can_rotate = false;
                }
                else
                {
                    left_can_rotate = true;
                }
                if (Mathf.Abs(right.Vertical) + Mathf.Abs(right.Horizontal) == 0)
                {
                    right_can_rotate = false;
                }
                else
                {
                    right_can_rotate = true;
                }

        
                // The aiming stick wins over the moving stick: while it is held, the left stick is
                // ignored for facing.
                if (right_can_rotate)
                {
                    // With the bow out and the reverse-bow toggle on, the body faces away from the
                    // aim side; for example, aiming right gives scale -1. The bow slider still
                    // takes the aim side's sign. A horizontal value of exactly 0 changes no scale.
                    if (right.Horizontal > 0)
                    {
                        if (armtransform.GetComponent<arm>().this_armobject.arm_type == arm_types.bow && GameObject.Find("player").GetComponent<player_s>().reverse_bow_toggle.isOn)
                        {
                            playertransform.localScale = new Vector3(-1.0f, 1.0f, 1.0f);
                        }
                        else
                        {
                            playertransform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                        }
                        if (GameObject.Find("arm").GetComponent<arm>().this_armobject.arm_type == arm_types.bow)
                        {
                            playertransform.gameObject.GetComponentInParent<player_s>().bow_slider.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                        }
                    }
                    else if (right.Horizontal < 0)
                    {
                        if (armtransform.GetComponent<arm>().this_armobject.arm_type == arm_types.bow && GameObject.Find("player").GetComponent<player_s>().reverse_bow_toggle.isOn)
                        {
                            playertransform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                        }
                        else
                        {
                            playertransform.localScale = new Vector3(-1.0f, 1.0f, 1.0f);
                        }
                        if (GameObject.Find("arm").GetComponent<arm>().this_armobject.arm_type == arm_types.bow)
                        {
                            playertransform.gameObject.GetComponentInParent<player_s>().bow_slider.transform.localScale = new Vector3(-1.0f, 1.0f, 1.0f);
                        }
                    }


                    // This method does not rotate fast_sword arms; every other arm type turns
                    // toward the aim.
                    if (GameObject.Find("arm").GetComponent<arm>().this_armobject.arm_type != arm_types.fast_sword)
                    {
                        // Vector2.Angle is unsigned, from 0 to 180, so the signing and mirroring
                        // below restore the lower half and the left side. On the right half, (1,1)
                        // gives 45, which is kept, and (1,-1) gives 45, which becomes -45.
                        float rotation_z_angle = Vector2.Angle(right.Direction, Vector2.right);

                        // Straight down (x == 0) counts as the right half while the body faces
                        // right, so it gives -90 there.
                        if (right.Direction.y < 0 && (right.Direction.x > 0 || right.Direction.x == 0 && playertransform.localScale.x > 0))
                        {
                            rotation_z_angle = -rotation_z_angle;
                        }
                        // On the left half the angle is mirrored, because the body is already
                        // flipped by a scale of -1. For example, (-1,-1) gives 135, which becomes
                        // 45, and (-1,1) gives 135, which becomes -45. A direction of y == 0 gives
                        // 0.
                        if (right.Direction.x < 0)
                        {
                            if (right.Direction.y <= 0)
                            {
                                rotation_z_angle = 180 - rotation_z_angle;
                            }
                            if (right.Direction.y > 0)
                            {
                                rotation_z_angle = -(180 - rotation_z_angle);
                            }
                        }

                        // Setting eulerAngles fixes the arm's world rotation outright, with x and
                        // y forced to 0.
                        armtransform.eulerAngles = new Vector3(0, 0, rotation_z_angle);
                    }

                }
                else
                {
                    // Without aiming, only the moving stick flips the body, and the reverse-bow
                    // toggle is not applied here; the arm keeps the angle it last had.
                    if (left_can_rotate)
                    {
                        if (left.Horizontal > 0)
                        {
                            playertransform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                            if (GameObject.Find("arm").GetComponent<arm>().this_armobject.arm_type == arm_types.bow)
                            {
                                playertransform.gameObject.GetComponentInParent<player_s>().bow_slider.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                            }
                        }
                        else if (left.Horizontal < 0)
                        {
                            playertransform.localScale = new Vector3(-1.0f, 1.0f, 1.0f);
                            if (GameObject.Find("arm").GetComponent<arm>().this_armobject.arm_type == arm_types.bow)
                            {
                                playertransform.gameObject.GetComponentInParent<player_s>().bow_slider.transform.localScale = new Vector3(-1.0f, 1.0f, 1.0f);
                            }
                        }
                    }
                }
            }
            else if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer)
            {
                // For keys, GetAxisRaw gives -1, 0 or 1, so facing follows only a fully held key;
                // a partial axis value is ignored.
                if (Mathf.Abs(Input.GetAxisRaw("Horizontal")) == 1)
                {
                    left_can_rotate = true;
                }
                else
                {
                    left_can_rotate = false;
                }
                // On Windows, holding the left mouse button is the aiming input; without it, the
                // mouse position is still read but not used.
                if (Input.GetMouseButton(0))
                {
                    right_can_rotate = true;
                }
                else
                {
                    right_can_rotate = false;
                }
                // Input.mousePosition has z 0, so the world point lies in the camera's plane. The
                // offsets below go through Vector2, which drops z, so only x and y steer the aim.
                Vector3 mouse_position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                if (right_can_rotate)
                {
                    // Facing compares the mouse with the player's position, while the angle below
                    // uses the offset from the arm. A mouse exactly at the player's x leaves the
                    // scale as it was.
                    if (mouse_position.x > playertransform.position.x)
                    {
                        if (armtransform.GetComponent<arm>().this_armobject.arm_type == arm_types.bow && GameObject.Find("player").GetComponent<player_s>().reverse_bow_toggle.isOn)
                        {
                            playertransform.localScale = new Vector3(-1.0f, 1.0f, 1.0f);
                        }
                        else
                        {
                            playertransform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                        }
                        if (GameObject.Find("arm").GetComponent<arm>().this_armobject.arm_type == arm_types.bow)
                        {
                            playertransform.gameObject.GetComponentInParent<player_s>().bow_slider.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                        }
                    }
                    else if (mouse_position.x < playertransform.position.x)
                    {
                        if (armtransform.GetComponent<arm>().this_armobject.arm_type == arm_types.bow && GameObject.Find("player").GetComponent<player_s>().reverse_bow_toggle.isOn)
                        {
                            playertransform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                        }
                        else
                        {
                            playertransform.localScale = new Vector3(-1.0f, 1.0f, 1.0f);
                        }
                        if (GameObject.Find("arm").GetComponent<arm>().this_armobject.arm_type == arm_types.bow)
                        {
                            playertransform.gameObject.GetComponentInParent<player_s>().bow_slider.transform.localScale = new Vector3(-1.0f, 1.0f, 1.0f);
                        }
                    }
                    if (GameObject.Find("arm").GetComponent<arm>().this_armobject.arm_type != arm_types.fast_sword)
                    {
                        float rotation_z_angle = Vector2.Angle(mouse_position - armtransform.position, Vector2.right);
                        // The signing and mirroring are the same as in the joystick branch, with
                        // the mouse offset from the arm in place of the stick direction. For
                        // example, an offset of (-2,2) gives 135, which becomes -45.
                        if ((mouse_position - armtransform.position).y < 0 && ((mouse_position - armtransform.position).x > 0 || (mouse_position - armtransform.position).x == 0 && playertransform.localScale.x > 0))
                        {
                            rotation_z_angle = -rotation_z_angle;
                        }
                        if ((mouse_position - armtransform.position).x < 0)
                        {
                            if ((mouse_position - armtransform.position).y <= 0)
                            {
                                rotation_z_angle = 180 - rotation_z_angle;
                            }
                            if ((mouse_position - armtransform.position).y > 0)
                            {
                                rotation_z_angle = -(180 - rotation_z_angle);
                            }
                        }
                        // The angle is written to the scene object named "arm", found again by
                        // name, rather than through armtransform.
                        GameObject.Find("arm").transform.eulerAngles = new Vector3(0, 0, rotation_z_angle);
                    }
            
                }
                else
                {
                    if (left_can_rotate)
                    {
                        // As on Android, plain movement flips the body without the reverse-bow
                        // toggle; the axis here is -1 or 1, because the check above required that.
                        if (Input.GetAxisRaw("Horizontal") > 0)
                        {
                            playertransform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                            if (GameObject.Find("arm").GetComponent<arm>().this_armobject.arm_type == arm_types.bow)
                            {
                                playertransform.gameObject.GetComponentInParent<player_s>().bow_slider.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                            }
                        }
                        else if (Input.GetAxisRaw("Horizontal") < 0)
                        {
                            playertransform.localScale = new Vector3(-1.0f, 1.0f, 1.0f);
                            if (GameObject.Find("arm").GetComponent<arm>().this_armobject.arm_type == arm_types.bow)
                            {
                                playertransform.gameObject.GetComponentInParent<player_s>().bow_slider.transform.localScale = new Vector3(-1.0f, 1.0f, 1.0f);
                            }
                        }
                    }
                }
            }
        }
    }
}
