/*
 * Drives the aiming aid on the arm object. Each frame it turns to the right joystick's direction,
 * then either draws a LineRenderer from the launch point to the end marker or shows a heart sprite
 * at the end marker, depending on which mode is on. Opening one mode switches off the other's
 * flag, its UI toggle and its saved setting. Every setter loads user_settings_data, changes one
 * field, saves it back and applies the value to the line or the first child, so the settings last
 * between sessions.
 */
using UnityEngine;
using gameobjects;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class help_line : MonoBehaviour
{
    [HideInInspector] public player_s thisplayer_script;
    public LineRenderer this_line;
    public GameObject help_line_end;
    private Joystick right_handle;
    /// <summary>
    /// Line mode flag, loaded from settings in Start and kept opposite to can_help_heart by the two
    /// open methods.
    /// </summary>
    public bool can_help_line;
    public bool can_help_heart = true;
    public Sprite[] helpheart_sprites;
    public Transform launcher_create_transform;
    private void Start()
    {
        thisplayer_script = GameObject.Find("player").GetComponent<player_s>();
        right_handle = thisplayer_script.right_handle;
        can_help_line = user_settings_data.load_user_settings_data().open_helpline;
        can_help_heart = user_settings_data.load_user_settings_data().open_helpheart;
        // Reparenting to arm at zero local position makes this object follow and turn with the
        // arm.
        transform.parent = GameObject.Find("arm").transform;
        transform.localPosition = new Vector2(0, 0);
        // Heart mode wins when both saved flags are on. Each open call also places the first child
        // at that mode's saved length.
        if (user_settings_data.load_user_settings_data().open_helpheart)
        {
            help_heart_open(true);
        }
        else if (user_settings_data.load_user_settings_data().open_helpline == true)
        {
            help_line_open(true);
        }
    }
    private void Update()
    {
        //旋转瞄准线
        Vector2 right_handle_direction = right_handle.Direction;
        GameObject.FindGameObjectWithTag("MainCamera");
        //确定显示辅助线 虚假null版
        bool can_display_line;
        // Rotation changes only while the stick is off centre, so letting go keeps the last angle.
        if (Mathf.Abs(right_handle_direction.x) + Mathf.Abs(right_handle_direction.y) != 0)
        {
            // Vector2.Angle is unsigned (0 to 180), so the checks below pick the sign. For (1,-1)
            // it gives 45, which is negated to -45. Left-hand directions are folded: (-1,-1) gives
            // 135, which becomes 180 - 135 = 45, and (-1,1) gives 135, which becomes -(180 - 135)
            // = -45.
            float xita = Vector2.Angle(right_handle_direction, Vector2.right);
            if (right_handle_direction.y < 0 && right_handle_direction.x > 0)
            {
                xita = -xita;
            }
            if (right_handle_direction.x < 0)
            {
                if (right_handle_direction.y < 0)//第三象限
                {
                    xita = 180 - xita;
                }
                if (right_handle_direction.y > 0)//第二象限
                {
                    xita = -(180 - xita);
                }
            }
            transform.eulerAngles = new Vector3(0, 0, xita);
        }
        can_display_line = false;
        // The line can show only on Android, when the stick's summed absolute deflection exceeds
        // 0.01, and on Windows editor or player, while the left mouse button is held. On other
        // platforms can_display_line stays false.
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Mathf.Abs(right_handle.Direction.x) + Mathf.Abs(right_handle.Direction.y) > 0.01f)
            {
                can_display_line = true;
            }
        }
        else if (
                Application.platform == RuntimePlatform.WindowsEditor
                || Application.platform == RuntimePlatform.WindowsPlayer)
        {
            if (Input.GetMouseButton(0) == true)
            {
                can_display_line = true;
            }
        }

        if (can_help_line && can_display_line == true)
        {
            // Boomerang blades start the line at this object, other arms at the launcher point. In
            // both cases a null launcher_create_transform leaves the start point where it was.
            switch (GameObject.Find("arm").GetComponent<arm>().this_armobject.arm_type)
            {
                case arm_types.boomerang_blade:
                    if (launcher_create_transform != null)
                    {
                        this_line.SetPosition(0, transform.position);
                    }
                    break;
                default:
                    if (launcher_create_transform != null)
                    {
                        this_line.SetPosition(0, launcher_create_transform.position);
                    }
                    break;

            }
            this_line.SetPosition(1, help_line_end.transform.position);
        }
        else
        {
            // Hiding moves both points far above the play area rather than disabling the renderer.
            this_line.SetPosition(0, new Vector2(0, 10001));
            this_line.SetPosition(1, new Vector2(0, 10000));
        }
        //显示精灵
        if (can_help_heart)
        {
            // Heart mode hides the line every frame, so it overrides line mode even if both flags
            // are set.
            this_line.SetPosition(0, new Vector2(0, 10001));
            this_line.SetPosition(1, new Vector2(0, 10000));
            bool can_display = false;
            if (Application.platform == RuntimePlatform.Android)
            {
                if (Mathf.Abs(right_handle.Direction.x) + Mathf.Abs(right_handle.Direction.y) > 0.01f)
                {
                    can_display = true;
                }
            }
            else if (
                    Application.platform == RuntimePlatform.WindowsEditor
                    || Application.platform == RuntimePlatform.WindowsPlayer)
            {
                if (Input.GetMouseButton(0) == true)
                {
                    can_display = true;
                }
            }
            if (can_display)
            {
                help_line_end.GetComponent<SpriteRenderer>().sprite = helpheart_sprites[1];
                help_line_end.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
            }
            else
            {
                // With no aim input the arm is reset to no rotation and the idle sprite at index 0
                // is shown. Aiming shows index 1, so helpheart_sprites needs at least two entries.
                GameObject.Find("arm").transform.rotation = Quaternion.identity;
                help_line_end.GetComponent<SpriteRenderer>().sprite = helpheart_sprites[0];
                help_line_end.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
            }
        }
        else
        {
            // Outside heart mode the end marker is fully transparent, so line mode shows only the
            // line.
            help_line_end.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
        }
    }
    public void help_heart_open(bool value)
    {
        user_settings_data settings_data = user_settings_data.load_user_settings_data();
        settings_data.open_helpheart = value;
        can_help_heart = value;
        if (can_help_heart)
        {
            can_help_line = false;
            // Clearing the line toggle keeps the menu in step with the flag that was just cleared.
            this.thisplayer_script.helpline_toggle.isOn = false;
            settings_data.open_helpline = false;
        }
        // Placing the first child at the saved heart length lets each mode keep its own distance
        // when switching.
        this.transform.GetChild(0).localPosition = new Vector3(settings_data.length_helpheart, 0, 0);
        user_settings_data.save_user_settings_data(settings_data);
    }
    public void help_width_set(float value)
    {
        this_line.startWidth = value;
        this_line.endWidth = value;
        user_settings_data settings_data = user_settings_data.load_user_settings_data();
        settings_data.width_helpline = value;
        user_settings_data.save_user_settings_data(settings_data);
    }
    public void help_length_set(float value)
    {
        // help_length_set and helpheart_length_set move the same first child and differ only in
        // which saved length they write.
        this.transform.GetChild(0).localPosition = new Vector3(value, 0, 0);
        user_settings_data settings_data = user_settings_data.load_user_settings_data();
        settings_data.length_helpline = value;
        user_settings_data.save_user_settings_data(settings_data);
    }
    public void helpheart_length_set(float value)
    {
        this.transform.GetChild(0).localPosition = new Vector3(value, 0, 0);
        user_settings_data settings_data = user_settings_data.load_user_settings_data();
        settings_data.length_helpheart = value;
        user_settings_data.save_user_settings_data(settings_data);
    }
    public void help_line_open(bool value)
    {
        user_settings_data settings_data = user_settings_data.load_user_settings_data();
        settings_data.open_helpline = value;
        can_help_line = value;
        if (can_help_line)
        {
            can_help_heart = false;
            this.thisplayer_script.helpheart_toggle.isOn = false;
            settings_data.open_helpheart = false;
        }
        this.transform.GetChild(0).localPosition = new Vector3(settings_data.length_helpline, 0, 0);
        user_settings_data.save_user_settings_data(settings_data);
    }
    //------------------------------------------------辅助线颜色相关
    private void color_set(user_settings_data settings_data)
    {
        // Takes settings already loaded by a channel setter, so no second load is needed. Alpha is
        // fixed at 1.
        this_line.endColor = new Color(settings_data.red_helpline, settings_data.green_helpline, settings_data.blue_helpline, 1);
        this_line.startColor = new Color(settings_data.red_helpline, settings_data.green_helpline, settings_data.blue_helpline, 1);
    }
    public void color_set()
    {
        // Loads the saved colour and applies it to both ends of the line.
        user_settings_data settings_data = user_settings_data.load_user_settings_data();
        this_line.endColor = new Color(settings_data.red_helpline, settings_data.green_helpline, settings_data.blue_helpline, 1);
        this_line.startColor = new Color(settings_data.red_helpline, settings_data.green_helpline, settings_data.blue_helpline, 1);
    }
    public void color_red_set(float value)
    {
        user_settings_data settings_data = user_settings_data.load_user_settings_data();
        settings_data.red_helpline = value;
        // The value is saved before it is applied, so the stored colour and the drawn colour
        // match.
        user_settings_data.save_user_settings_data(settings_data);
        color_set(settings_data);
    }
    public void color_blue_set(float value)
    {
        user_settings_data settings_data = user_settings_data.load_user_settings_data();
        settings_data.blue_helpline = value;
        user_settings_data.save_user_settings_data(settings_data);
        color_set(settings_data);
    }
    public void color_green_set(float value)
    {
        user_settings_data settings_data = user_settings_data.load_user_settings_data();
        settings_data.green_helpline = value;
        user_settings_data.save_user_settings_data(settings_data);
        color_set(settings_data);
    }
}
