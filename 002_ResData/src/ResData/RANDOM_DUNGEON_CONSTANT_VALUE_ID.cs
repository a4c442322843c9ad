namespace ResData
{
    /// <summary>
    /// Keys for random dungeon constants. Each member's trailing comment gives the unit its config
    /// value is read in, such as cd, times, days, count or a fractional value.
    /// </summary>
    public enum RANDOM_DUNGEON_CONSTANT_VALUE_ID
    {
        RANDOM_DUNGEON_CONSTANT_UNDERWORLD_TRIGGER_CD = 1,    /* 地下城触发CD cd */
        RANDOM_DUNGEON_CONSTANT_DIMENSION_PHANTOM_TRIGGER_CD = 2, /* 时空幻境触发CD cd */
        RANDOM_DUNGEON_CONSTANT_CHEST_TRIGGER_CD = 3,      /*  宝箱触发CD cd */
        RANDOM_DUNGEON_CONSTANT_UNDERWORLD_DAILY_TRIGGER_LIMIT = 4, /* 地下城每日触发限制 times */
        RANDOM_DUNGEON_CONSTANT_DIMENSION_PHANTOM_DAILY_TRIGGER_LIMIT = 5, /* 时空幻境每日触发限制 times */
        RANDOM_DUNGEON_CONSTANT_CHEST_DAILY_TRIGGER_LIMIT = 6, /*  宝箱每日触发限制 times */
        RANDOM_DUNGEON_CONSTANT_UNDERWORLD_JOIN_TEAM_CD = 7, /* 地下城结束后加入队伍CD cd */
        /// <summary>
        /// HP and attack additions are fractional values, unlike the integer counts and cooldowns
        /// around them.
        /// </summary>
        RANDOM_DUNGEON_CONSTANT_HP_ADDITION = 8,           /* hp属性附加值 小数值 */
        RANDOM_DUNGEON_CONSTANT_ATTACK_ADDITION = 9,       /* attack属性附加值 小数值 */
        RANDOM_DUNGEON_CONSTANT_TRIGGER_DAYS_INTERVAL = 10, /* 地下城与时空幻境的触发天数间隔 天数 */
        RANDOM_DUNGEON_CONSTANT_TRIGGER_DAYS_INTERVAL_LEVEL_LIMIT = 11, /* 开启触发天数间隔的主线等级 id */
        RANDOM_DUNGEON_CONSTANT_UNDERWORLD_JOINTEAM_DAILY_LIMIT = 12, /* 地下城每日加组次数限制 times */
        RANDOM_DUNGEON_CONSTANT_UNDERWORLD_PLAYTIMES_DAILY_LIMIT = 13, /* 地下城每日进入次数限制 times */
        RANDOM_DUNGEON_CONSTANT_UNDERWORLD_EXTRA_AWARD_ROUND = 14, /* 地下城额外掉落奖励回合数 回合数 */
        RANDOM_DUNGEON_CONSTANT_DIMENSION_PHANTOM_STORY_ID = 15, /*  时空幻境入口剧情id 剧情 */
        /// <summary>
        /// Average fight power is taken over the top N players, where N is this constant's value.
        /// </summary>
        RANDOM_DUNGEON_CONSTANT_AVG_FIGHT_POWER_NUM = 16,  /* 平均取Avg的人数 (取高战斗力玩家x人的平均战斗力) count */
        RANDOM_DUNGEON_CONSTANT_ROBOT_SWITCH = 17,         /* 队伍机器人开关 开关01 见文档 */
        RANDOM_DUNGEON_CONSTANT_DIMENSION_PHANTOM_JOIN_TEAM_PLAY_LIMITS = 18, /* 时空幻境报名组队次数上限 count */
    }
}
