/*
 * Runs one summoned creature. Start builds its gameobjects.summonclass from id, spawns the
 * creature model as a child clone, picks a follow slot, schedules the timed Destroy and applies
 * the player's bonuses. Each physics step retargets the nearest enemy, advances the lifetime,
 * checks hp, and then hands control to the summon class's behaviour method together with the
 * launcher prefab for this id. summon_creat places a new summon beside the player. OnDestroy
 * routes removal through dead(1). id indexes both summon_gameobjects and
 * summon_launchergameobjects, so it must be set before Start.
 */
using System;
using UnityEngine;

public class summon : MonoBehaviour
{
	public int id;
	/// <summary>
	/// Follow slot 1 to 6 read by position_set; other values leave local_positon at zero.
	/// </summary>
	public int create_index;
	public GameObject player;
	public GameObject target;
	public Vector2 local_positon;
	public gameobjects.summonclass this_summon;
	/// <summary>
	/// summon_creat replaces this default with the player's player_summonzengyi before Start reads
	/// it.
	/// </summary>
	public gameobjects.summonzengyi this_summon_zengyi = new gameobjects.summonzengyi();
    public GameObject[] summon_gameobjects;
    public GameObject[] summon_launchergameobjects;

	public Vector3 start_localscale;

	/// <summary>
	/// Advances by 0.02 per physics step, which matches Unity's default fixed timestep.
	/// </summary>
	public float life_time;

	[Header("移动")]
	Vector2 move_rotate;
    float move_timer = 0;
    /// <summary>
    /// Seconds until move picks a new direction; the first direction lasts 1 s.
    /// </summary>
    float move_time = 1;

    void Start()
	{
		// Both components start in [0, 1], so the first direction always points up and right until
		// the first reroll.
		move_rotate = new Vector2(UnityEngine.Random.value, UnityEngine.Random.value);
		player = GameObject.Find("player");
		object_set(id, summon_gameobjects[id]);
        // The prefab reference is replaced by its spawned child clone, so later scale and Animator
        // changes act on the clone.
        this_summon.creature_gameobject = Instantiate(this_summon.creature_gameobject, transform.position, Quaternion.identity, transform);
        if(id == 1)
        {
            this_summon.creature_gameobject.GetComponent<SpriteRenderer>().sprite = GameObject.Find("arm").GetComponent<arm>().this_armobject.image;
        }
            position_set();
		// Lifetime is base × (1 + percent bonus) + flat bonus; base 10, lifetime 0.5 and
		// lifetime_value 2 give 17 s.
		Destroy(base.gameObject, this_summon.life_time * (1 + this_summon_zengyi.lifetime) + this_summon_zengyi.lifetime_value);
		if (player.GetComponent<player_s>().id == 7 && player.GetComponent<skill>().player_left5 == true)
		{
			this_summon.attack *= 2;
			this_summon.creature_gameobject.transform.localScale *= 1.5f;
        }

		// Read after the optional 1.5× growth, so the facing flips in move keep the enlarged size.
		start_localscale = this_summon.creature_gameobject.transform.localScale;
    }

	void FixedUpdate()
	{
		// With no enemies found, target keeps its previous value.
		find_enemy_target(); 
		life_time_run();
		dead(0); 
		this_summon.behaviour(gameObject, this_summon_zengyi, target, summon_launchergameobjects[id]);
		if (this_summon.is_follow_player)
		{
			// Followers have their localPosition rewritten every step, overriding any velocity.
			transform.localPosition = local_positon;
		}
        

    }

    private void OnDestroy()
    {
        // Value 1 runs the cleanup without destroying again; a summon killed by low hp also
        // reaches here, and this is the only place its count decrement and heal run.
        dead(1);
    }

    private void find_enemy_target()
	{
		GameObject[] enemies = null;
		try
		{
			enemies = GameObject.FindGameObjectsWithTag("Enemy");
		}
		catch
		{
			return;

		}

		if (enemies == null || enemies.Length == 0)
			return;
		int nearest = 0;
		float distance = float.MaxValue;
		for (int i = 0; i < enemies.Length; i++)
		{
			// Distance is measured to the object holding the enemy component, and ties keep the
			// earlier index.
			if (Vector2.Distance(transform.position, enemies[i].GetComponentInParent<enemy>().transform.position) < distance)
			{
				distance = Vector2.Distance(transform.position, enemies[i].GetComponentInParent<enemy>().transform.position);
				nearest = i;
			}
		}
		// The stored target is the tagged object itself, not the enemy root used for distance.
		target = enemies[nearest];
    }

    void object_set(int _id, GameObject _summon_gameogject)
	{
		switch (_id)
		{
			case 1:
				this_summon = new gameobjects.yanshenglingshi(_id, _summon_gameogject);
				break;

			case 2:
				this_summon = new gameobjects.xiaoshuyao(_id, _summon_gameogject);
				break;

			case 3:
				this_summon = new gameobjects.huodou_summon(_id, _summon_gameogject);
				break;
		}
		// The flat bonus raises maxhp first, so the summon starts at full boosted hp.
		this_summon.maxhp += this_summon_zengyi.maxhp_value;
		this_summon.hp = this_summon.maxhp;
    }

    void position_set()
    {
		if (this_summon.is_follow_player)
		{
			// Slots form a pyramid above the anchor: two at height 2, one at 3, two at 3.5 and one
			// at 4.5.
			switch (create_index)
			{
				case 1:
					local_positon = new Vector2(-1, 2);
					break;

				case 2:
					local_positon = new Vector2(1, 2);
					break;

				case 3:
					local_positon = new Vector2(0, 3f);
					break;

				case 4:
					local_positon = new Vector2(-1, 3.5f);
					break;

				case 5:
					local_positon = new Vector2(1, 3.5f);
					break;

				case 6:
					local_positon = new Vector2(0, 4.5f);
					break;
			}
        }
    }

    public void move()
    {
        // The timer advances 0.02 per call, one physics step's worth.
        move_timer += 0.02f;
        if (move_timer > move_time)
        {
            move_timer = 0;
            // A new interval of 0.1 to 2 s is chosen. The sign of each axis comes from one random
            // draw and its size from another, so each component lands in [-1, 1].
            move_time = UnityEngine.Random.Range(0.1f, 2);
            float sign_x = UnityEngine.Random.Range(-1f, 1f);
            float sign_y = UnityEngine.Random.Range(-1f, 1f);
            sign_x = sign_x < 0 ? -1 : 1;
            sign_y = sign_y < 0 ? -1 : 1;
            move_rotate = new Vector2(sign_x * UnityEngine.Random.value, sign_y * UnityEngine.Random.value);
        }
        if (move_rotate.x < 0)
        {
            // The model faces left by negating its starting x scale whenever the x direction is
            // negative.
            this_summon.creature_gameobject.transform.localScale = new Vector3(-(start_localscale.x), start_localscale.y, start_localscale.z);
        }
        else
        {
            this_summon.creature_gameobject.transform.localScale = new Vector3(start_localscale.x, start_localscale.y, start_localscale.z);
        }
        this_summon.creature_gameobject.GetComponent<Animator>().SetBool("move", true);
        // Speed is the unit direction × 0.17 × movespeed × (1 + bonus); movespeed 10 with bonus
        // 0.5 gives 2.55.
        GetComponent<Rigidbody2D>().velocity = move_rotate.normalized * 0.17f * (this_summon.movespeed * (this_summon_zengyi.movespeed + 1));
    }

	void life_time_run()
	{
		life_time += 0.02f;
		// The 1.3333334 second window lets the death animation play before the timed Destroy, with
		// the same percent and flat lifetime bonuses as the Destroy in Start.
		if (this_summon.id == 3 && this_summon.life_time * (1 + this_summon_zengyi.lifetime) + this_summon_zengyi.lifetime_value - life_time < 1.3333334f)
		{
			this_summon.creature_gameobject.GetComponent<Animator>().SetBool("dead", true);
			((gameobjects.huodou_summon)this_summon).can_move = false;
        }
	}

	void dead(int value)
	{
		// Value 0, polled each step, only destroys once hp drops below 0.1. The resulting
		// OnDestroy call with value 1 does the decrement and heal, so they run once per summon.
		if ((value == 0&&this_summon.hp < 0.1f) || value == 1)
		{
			if (value == 1)
				remove_summon_num();
			if (value == 1 && player.GetComponent<player_s>().id == 7 && player.GetComponent<skill>().player_left3 == true)
			{
				player.GetComponent<player_s>().this_player.hp += 5;
			}
			if(value == 0)
				Destroy(gameObject);
        }
    }

    void remove_summon_num()
    {
		// Only ids 2 and 3 have static counters to decrement.
		switch(id)
		{
			case 2:
				gameobjects.xiaoshuyao.summon_num--;
				break;

			case 3:
				gameobjects.huodou_summon.summon_num--;
				break;
		}
    }
    public static void summon_creat(int summon_id)
	{
		// Tries 3.2 units right of the player, then left, each when a 100-unit ray on the map
		// layer finds no wall within 3.2. If both sides are blocked, the summon appears on the
		// player.
		Vector3 creat_position = GameObject.Find("player").transform.position;

		Vector3 recoard_position = creat_position;
		RaycastHit2D ray = Physics2D.Raycast(creat_position, new Vector3(1, 0, 0), 100, GameObject.Find("player").GetComponent<skill>().map_layer);
		// A ray that hits nothing leaves its point at zero, so it counts as free space.
		if (!ray || ray.point.x - creat_position.x > 3.2f)
		{
			recoard_position += new Vector3(3.2f, 0, 0);
		}
		else
		{
			ray = Physics2D.Raycast(creat_position, new Vector3(-1, 0, 0), 100, GameObject.Find("player").GetComponent<skill>().map_layer);
			if (!ray || creat_position.x - ray.point.x > 3.2f)
			{
				recoard_position += new Vector3(-3.2f, 0, 0);
			}
		}
        GameObject summon = Instantiate(GameObject.Find("player").GetComponent<skill>().summon_object, recoard_position, Quaternion.identity);
        // Both fields are set in the same frame as Instantiate, so Start sees this id and these
        // bonuses.
        summon.GetComponent<summon>().id = summon_id;
        summon.GetComponent<summon>().this_summon_zengyi = GameObject.Find("player").GetComponent<player_s>().player_summonzengyi;

        return;
	}
}
