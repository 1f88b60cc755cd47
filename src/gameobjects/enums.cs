namespace gameobjects
{
    //元素属性
    public enum elements { physical, ice, water, fire, thunder, wood }

    //武器种类
    public enum arm_types { none, bow, shenji_crossbow, magic_plant, magic_stone, boomerang_blade, axe, fast_sword }

    //法杖细分种类
    public enum small_arm_types { flower, cane }

    //游戏类型，非主线的为负数
    public enum game_modes { world_of_magic_sprite = -1, ordinary = 0, first_player = 1, load_game = 2 }

    //材料种类
    public enum making_types { none }

    //稀有度
    public enum ranks { white, green, blue, pink, gold, red }

    //状态
    public enum buff_type { poison, burn, slow, unstrong, palsy, shackles, parasitic, bleed, tianshu_book_buff, violentBreathe, wild_call }

    //对话字符串索引种类
    public enum stringindex_types { normalQuest_stringindex, event_string }

    //敌人种类
    public enum enemy_types { ordinary, elite, boss, trap }

    //发射者
    public enum launcher_form { player, enemy }

    //发射方式
    public enum launcher_ways { ordinary, skill, summon }

    //子弹标记
    public enum launcher_my_tag { none, huayao_1, huayao_2, huayao_3, huayao_4 }

    //角色种类
    public enum player_types { fengu, wanhua, shenji, kui, bow }

    //特殊地图标记
    public enum special_map_tag { none, baoyan_attack_bomb }

    //种族
    public enum races { beast, plant, insect, old_beast }

    //对话模式
    public enum talk_mode { a_string, continue_string, boss_start_talk }
}
