/*
 * Spawns the follower pet chosen by data_transf's follower_pet_id as a child of this holder and
 * keeps the holder across scene loads. Each fixed step it eases the holder toward a point beside
 * the object named player, on the side opposite to the way the Player-tagged object faces. It
 * switches the pet's wait animation on once the pet has nearly arrived, and flips the pet to face
 * the player.
 */
using UnityEngine;
using gameobjects;

public class fllower_pet_script : MonoBehaviour
{
    public GameObject[] follower_pets;
    private GameObject player_s_object;
    private GameObject player;
    private Vector3 follower_pet_position_off;
    float pet_scale_x;
    private void Awake()
    {
        player_s_object = GameObject.Find("player");
        DontDestroyOnLoad(gameObject);
        if (GameObject.FindGameObjectWithTag("data_transf").GetComponent<datatransf_script>().follower_pet_id != 0)
        {
            // The id indexes follower_pets directly, so slot 0 is never spawned and the array must
            // be longer than the largest id in use.
            Instantiate(follower_pets[GameObject.FindGameObjectWithTag("data_transf").GetComponent<datatransf_script>().follower_pet_id], transform.position, Quaternion.identity, transform);
            // Keeps the pet's own x scale so flipping sets it to pet_scale_x or -pet_scale_x without losing its size.
            pet_scale_x = transform.GetChild(0).transform.localScale.x;
        }
        else
        {
            // Destroying the holder when no pet is chosen also means FixedUpdate never moves
            // anything.
            Destroy(gameObject);
        }

    }
    private void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        // Ids 2 and 3 sit one unit above the player and every other id one unit below. The
        // horizontal distance is 2 in both cases.
        switch (GameObject.FindGameObjectWithTag("data_transf").GetComponent<datatransf_script>().follower_pet_id)
        {
            case 2://飞人  飞人
            case 3:
                follower_pet_position_off = new Vector3(2f, 1, 0);
                break;
            default:
                follower_pet_position_off = new Vector3(2f, -1, 0);
                break;
        }
    }
    private void FixedUpdate()
    {
        if (player == null)
        {
            // The Player-tagged object is looked up only once in Start, and nothing moves while
            // that lookup is null.
            return;
        }
        position_off();
        animation_rotate();

    }
    private void position_off()
    {

        // Facing right (positive x scale) mirrors the x offset, so the pet aims 2 units to the
        // left; facing left it aims 2 units to the right. Lerp with 0.1 covers a tenth of the
        // remaining gap each step: from 5 units away the pet moves 0.5 and ends 4.5 away, so it
        // slows as it closes in. Assigning the Vector2 result sets z to 0.
        if (player.transform.localScale.x > 0)
        {
            transform.position = Vector2.Lerp(transform.position, player_s_object.transform.position + new Vector3(-follower_pet_position_off.x, follower_pet_position_off.y, follower_pet_position_off.z), 0.1f);
            if (Vector2.Distance(transform.position, player_s_object.transform.position + new Vector3(-follower_pet_position_off.x, follower_pet_position_off.y, follower_pet_position_off.z)) < 0.1f)
            {
                // Within 0.1 units the pet counts as arrived and plays its wait animation.
                transform.GetChild(0).GetComponent<Animator>().SetBool("wait", true);
            }
            else
            {
                transform.GetChild(0).GetComponent<Animator>().SetBool("wait", false);
            }
        }
        else
        {
            transform.position = Vector2.Lerp(transform.position, player_s_object.transform.position + new Vector3(follower_pet_position_off.x, follower_pet_position_off.y, follower_pet_position_off.z), 0.1f);
            if (Vector2.Distance(transform.position, player_s_object.transform.position + new Vector3(follower_pet_position_off.x, follower_pet_position_off.y, follower_pet_position_off.z)) < 0.1f)
            {
                transform.GetChild(0).GetComponent<Animator>().SetBool("wait", true);
            }
            else
            {
                transform.GetChild(0).GetComponent<Animator>().SetBool("wait", false);
            }
        }

    }
    private void animation_rotate()
    {
        if (player_s_object.transform.position.x > transform.position.x)
        {
            // Only the sign of the x scale changes, and y and z are forced to 1.
            transform.GetChild(0).transform.localScale = new Vector3(pet_scale_x, 1, 1);
        }
        else
        {
            transform.GetChild(0).transform.localScale = new Vector3(-pet_scale_x, 1, 1);
        }
    }
}
