/*
 * Describes one room of a grid-based floor by its integer position, name and enemy state, and
 * offers lookups over a list of rooms. Every lookup walks the list in order and compares positions
 * or name substrings, so the first match wins. get_room_sprite combines them for one grid cell. It
 * reads sprite arrays from the player's player_s component, shows connectors toward neighbouring
 * rooms, and picks a sprite by room kind, cleared state and whether the player stands there.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace gameobjects
{
    public class rooms
    {
        public Vector2Int position;
        public string name;
        public bool have_enemy;
        public bool tips;
        /// <summary>
        /// A new room starts with enemies and no tips; the one-argument form is also what the find
        /// methods build when nothing matches.
        /// </summary>
        public rooms(Vector2Int _position)
        {
            this.position = _position;
            name = "";
            have_enemy = true;
            tips = false;
        }
        public rooms(Vector2Int _position, string _name)
        {
            this.position = _position;
            name = _name;
            have_enemy = true;
            tips = false;
        }

        //判断是否有该房间
        public static bool exist_room(List<rooms> list_rooms, Vector2Int room_position)
        {
            foreach (var room in list_rooms)
            {
                if (room.position == room_position)
                {
                    return true;
                }
            }
            return false;
        }
        //找boss房间
        public static rooms find_bossroom(List<rooms> list_rooms)
        {
            // Matching is by substring, so any name containing "boss" counts. With no match, the
            // method returns a fresh room at (0,0) that still has enemies, rather than null.
            foreach (var room in list_rooms)
            {
                if (room.name.Contains("boss"))
                {
                    return room;
                }
            }
            return new rooms(new Vector2Int(0, 0));
        }
        //找chest房间
        public static rooms find_chestroom(List<rooms> list_rooms)
        {
            // This is the same first-match substring search, using "chest"; a miss also yields a
            // fresh room at (0,0).
            foreach (var room in list_rooms)
            {
                if (room.name.Contains("chest"))
                {
                    return room;
                }
            }
            return new rooms(new Vector2Int(0, 0));
        }
        //判断是否有怪物
        public static bool room_haveenemy(List<rooms> list_rooms, Vector2Int room_position)
        {
            // An unknown position reports false, the same as a cleared room.
            bool haveenemy;
            haveenemy = false;
            for (int n = 0; n < list_rooms.Count; n++)
            {
                if (list_rooms[n].position == room_position)
                {
                    haveenemy = list_rooms[n].have_enemy;
                    break;
                }
            }
            return haveenemy;
        }

        //找到该房间
        public static rooms find_room(List<rooms> list_rooms, Vector2Int room_position)
        {
            // The placeholder is returned when no room has the position, so callers always get a
            // room; get_room_sprite calls this only after exist_room has confirmed the position.
            rooms found_room = new rooms(new Vector2Int(0, 0));
            foreach (var room in list_rooms)
            {
                if (room.position == room_position)
                {
                    found_room = room;
                    break;
                }
            }
            return found_room;
        }
        //设置该房间无怪物
        public static void set_noenemy(List<rooms> list_rooms, Vector2Int room_position)
        {
            // Unlike the other lookups, this does not stop at the first match, so every room
            // sharing the position is cleared; an unknown position changes nothing.
            foreach (var room in list_rooms)
            {
                if (room.position == room_position)
                {
                    room.have_enemy = false;
                }
            }
        }
        public static Sprite get_room_sprite(List<rooms> list_rooms, Vector2Int room_position, GameObject this_object)
        {
            // Each of the four kind arrays is indexed the same way: 0 for a room with enemies, 1
            // for a cleared room and 2 for the room the player is in, so each needs at least three
            // entries. small_map_way_sprite needs two: 0 with enemies, 1 cleared.
            Sprite[] target_map_sprites = GameObject.Find("player").GetComponent<player_s>().default_map_sprites;
            Sprite[] boss_map_sprites = GameObject.Find("player").GetComponent<player_s>().boss_map_sprites;
            Sprite[] event_map_sprites = GameObject.Find("player").GetComponent<player_s>().event_map_sprites;
            Sprite[] chest_map_sprites = GameObject.Find("player").GetComponent<player_s>().chest_map_sprites;
            Sprite[] small_map_way_sprite = GameObject.Find("player").GetComponent<player_s>().small_map_way_sprite;
            Sprite return_sprite = null;
            // For a missing room the method returns null, and the connector children are left as
            // they were.
            if (!exist_room(list_rooms, room_position))
            {
                //没有则透明
                this_object.GetComponent<Image>().color = new Color(1, 1, 1, 0);
            }
            else
            {
                bool right = false;
                bool left = false;
                bool up = false, down = false;
                up = exist_room(list_rooms, new Vector2Int(room_position.x, room_position.y + 1));
                down = exist_room(list_rooms, new Vector2Int(room_position.x, room_position.y - 1));
                left = exist_room(list_rooms, new Vector2Int(room_position.x - 1, room_position.y));
                right = exist_room(list_rooms, new Vector2Int(room_position.x + 1, room_position.y));
                // Children 0 to 3 are the up, down, left and right connectors, turned on when a
                // room exists one step away in that direction. Their sprite follows this room's
                // enemy state, not the neighbour's. Nothing here turns a connector off again.
                if (up)
                {
                    this_object.transform.GetChild(0).gameObject.SetActive(true);
                    if (room_haveenemy(list_rooms, room_position))
                    {
                        this_object.transform.GetChild(0).gameObject.GetComponent<Image>().sprite = small_map_way_sprite[0];
                    }
                    else
                    {
                        this_object.transform.GetChild(0).gameObject.GetComponent<Image>().sprite = small_map_way_sprite[1];
                    }
                }

                if (down)
                {
                    this_object.transform.GetChild(1).gameObject.SetActive(true);
                    if (room_haveenemy(list_rooms, room_position))
                    {
                        this_object.transform.GetChild(1).gameObject.GetComponent<Image>().sprite = small_map_way_sprite[0];
                    }
                    else
                    {
                        this_object.transform.GetChild(1).gameObject.GetComponent<Image>().sprite = small_map_way_sprite[1];
                    }
                }

                if (left)
                {
                    this_object.transform.GetChild(2).gameObject.SetActive(true);
                    if (room_haveenemy(list_rooms, room_position))
                    {
                        this_object.transform.GetChild(2).gameObject.GetComponent<Image>().sprite = small_map_way_sprite[0];
                    }
                    else
                    {
                        this_object.transform.GetChild(2).gameObject.GetComponent<Image>().sprite = small_map_way_sprite[1];
                    }
                }

                if (right)
                {
                    this_object.transform.GetChild(3).gameObject.SetActive(true);
                    if (room_haveenemy(list_rooms, room_position))
                    {
                        this_object.transform.GetChild(3).gameObject.GetComponent<Image>().sprite = small_map_way_sprite[0];
                    }
                    else
                    {
                        this_object.transform.GetChild(3).gameObject.GetComponent<Image>().sprite = small_map_way_sprite[1];
                    }
                }
                // The base sprite is index 2 when the player stands here, otherwise 1 if the room
                // is cleared and 0 if it has enemies. Child 4 is turned on only for the current
                // room and is not hidden for others here.
                if (room_position == GameObject.Find("player").GetComponent<player_s>().now_position)
                {
                    return_sprite = target_map_sprites[2];
                    this_object.transform.GetChild(4).gameObject.SetActive(true);
                }
                else
                {
                    if (!room_haveenemy(list_rooms, room_position))
                    {
                        return_sprite = target_map_sprites[1];
                    }
                    else
                    {
                        return_sprite = target_map_sprites[0];
                    }
                }

                // The kind checks run in the order boss, chest, event, and each later match
                // overwrites the sprite. Boss rooms get a sprite in every state; for example, a
                // cleared boss room the player is not in gets boss_map_sprites[1].
                if (find_room(list_rooms, room_position).name.Contains("boss"))
                {
                    if (room_position == GameObject.Find("player").GetComponent<player_s>().now_position)
                    {
                        return_sprite = boss_map_sprites[2];
                    }
                    else
                    {
                        if (!room_haveenemy(list_rooms, room_position))
                        {
                            return_sprite = boss_map_sprites[1];
                        }
                        else
                        {
                            return_sprite = boss_map_sprites[0];
                        }
                    }

                }

                // Chest and event rooms replace the sprite only when the room is current or
                // cleared, so a chest room that still has enemies keeps the sprite chosen before.
                if (find_room(list_rooms, room_position).name.Contains("chest"))
                {
                    if (room_position == GameObject.Find("player").GetComponent<player_s>().now_position)
                    {
                        return_sprite = chest_map_sprites[2];
                    }
                    else
                    {
                        if (!room_haveenemy(list_rooms, room_position))
                        {
                            return_sprite = chest_map_sprites[1];
                        }
                    }
                }
                // The event kind is whatever name part select_map.now_event holds at call time, so
                // the same room can change sprite when that value changes.
                if (find_room(list_rooms, room_position).name.Contains(GameObject.Find("selectmap").GetComponent<select_map>().now_event))
                {
                    if (room_position == GameObject.Find("player").GetComponent<player_s>().now_position)
                    {
                        return_sprite = event_map_sprites[2];
                    }
                    else
                    {
                        if (!room_haveenemy(list_rooms, room_position))
                        {
                            return_sprite = event_map_sprites[1];
                        }
                    }
                }
            }
            return return_sprite;
        }

    }
}
