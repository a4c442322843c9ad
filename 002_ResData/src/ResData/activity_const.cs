namespace ResData
{
    /// <summary>
    /// Keys for activity string constants: link title, description, jump URL and thumbnail for the
    /// invite and WeChat reflux shares.
    /// </summary>
    public enum RES_ACTIVITY_CONST_STRING_VALUE_TYPE
    {
        RES_ACTIVITY_CONST_STRING_VALUE_INVITENEWUSER_TITLE = 1, /*  LinkTitle string */
        RES_ACTIVITY_CONST_STRING_VALUE_INVITENEWUSER_DESC = 2, /*  LinkDesc string */
        RES_ACTIVITY_CONST_STRING_VALUE_INVITENEWUSER_JUMPURL = 3, /*  LinkUrl string */
        RES_ACTIVITY_CONST_STRING_VALUE_INVITENEWUSER_THUMBURL = 4, /*  LinkThumbUrl string */
        RES_ACTIVITY_CONST_STRING_VALUE_INVITENEWUSER_APPNAME = 5, /* 应用名称appname string */
        RES_ACTIVITY_CONST_STRING_VALUE_WX_REFLUX_TITLE = 6, /* Linktitle string */
        RES_ACTIVITY_CONST_STRING_VALUE_WX_REFLUX_DESC = 7, /* Linkdesc string */
        RES_ACTIVITY_CONST_STRING_VALUE_WX_REFLUX_JUMPURL = 8, /* Linkurl string */
        RES_ACTIVITY_CONST_STRING_VALUE_WX_REFLUX_THUMBURL = 9, /* linkthumburl string */
    }

    /// <summary>
    /// Keys for numeric activity constants. Each trailing comment gives the unit, type and allowed
    /// range of the value.
    /// </summary>
    public enum RES_ACTIVITY_CONST_VALUE_TYPE
    {
        /// <summary>
        /// The three student card values must each stay below 150.
        /// </summary>
        RES_ACTIVITY_CONST_VALUE_STUDENTCARD_BASEGRADE = 1, /* 学习卡分数基础值 value u32 小于150 */
        RES_ACTIVITY_CONST_VALUE_STUDENTCARD_HERONUM_FACTOR = 2, /* 学习卡英雄数量乘数 value u32 小于150 */
        RES_ACTIVITY_CONST_VALUE_STUDENTCARD_MAINDUNGEON_FACTOR = 3, /* 学习卡主线副本乘数 value u32 小于150 */
        RES_ACTIVITY_CONST_VALUE_INVITE_POINT = 4,         /* 邀请好友活动新增：每天最大整点数 point u32 无限制 */
        RES_ACTIVITY_CONST_VALUE_SUCCESS_INVITE_POINT = 5, /* 邀请好友/新手召回活动新增：邀请成功额外整点数 point u32 无限制 */
        RES_ACTIVITY_CONST_VALUE_INVITENEWUSER_TASKID = 6, /* 新用户召回活动每日定向邀请任务taskID u32 无限制 */
        RES_ACTIVITY_CONST_VALUE_DAILY_NONDIRECTIONAL_INVITE_NUM = 7, /* 新用户召回活动每日非定向任务邀请数量（比如：5） num u32 无限制 */
        RES_ACTIVITY_CONST_VALUE_INVITENEWUSER_MAX_POINT = 8, /* 新用户召回活动邀请整点数最大值（比如：58） num u32 无限制 */
        RES_ACTIVITY_CONST_VALUE_ACT_CAMPBATTLE_DAILYWIN_DROPID = 9, /* 阵营战日常奖励（战胜发给胜利方） drop_id uint32 / */
        RES_ACTIVITY_CONST_VALUE_ACT_CAMPBATTLE_DAILYLOSE_DROPID = 10, /* 阵营战日常奖励（战败发给失败方） drop_id uint32 / */
        /// <summary>
        /// If the absolute gap in guild score is below this value, the sp reward is doubled.
        /// </summary>
        RES_ACTIVITY_CONST_VALUE_ACT_CAMPBATTLE_EQUAL_EFF_LIMIT = 11, /* 阵营战双方公会积分绝对差小于，则双倍sp奖励 值 int32 */
        /// <summary>
        /// A factor below 1 lowers the sp reward and a factor above 1 raises it.
        /// </summary>
        RES_ACTIVITY_CONST_VALUE_ACT_CAMPBATTLE_EFF_CATCHUP_FACTOR = 12, /* 阵营战衰减期增益系数（影响sp奖励，低于1为减益，大于1为增益） 值 int32 */
        /// <summary>
        /// The start and end time values are hh:mm:ss strings, not numbers.
        /// </summary>
        RES_ACTIVITY_CONST_VALUE_ACT_CAMPBATTLE_DAILYSTARTTIME = 13, /* 阵营战公会活动起始时间() hh:mm:ss string */
        RES_ACTIVITY_CONST_VALUE_ACT_CAMPBATTLE_DAILYENDTIME = 14, /* 阵营战公会活动结束时间() hh:mm:ss string */
        RES_ACTIVITY_CONST_VALUE_MERMAID_NPC_DROPID = 15,  /* 美人鱼活动NPC奖励drop_id u32 大于0 */
        RES_ACTIVITY_CONST_VALUE_MERMAID_CHOICE_DROPID_1 = 16, /* 美人鱼活动泡泡选项1奖励drop_id u32 大于0 */
        RES_ACTIVITY_CONST_VALUE_MERMAID_CHOICE_DROPID_2 = 17, /* 美人鱼活动泡泡选项2奖励drop_id u32 大于0 */
        RES_ACTIVITY_CONST_VALUE_ACT_CAMPBATTLE_BATTLEDAYNUMS = 18, /* 阵营战活动开放期天数 天数 uint32 / */
        /// <summary>
        /// Guild score gained equals the minutes of extension times this factor. For example, 10
        /// minutes with a factor of 3 adds 30.
        /// </summary>
        RES_ACTIVITY_CONST_VALUE_ACT_CAMPBATTLE_EXTENSIONFACTOR = 19, /* 阵营战活动公会贡献燃烧守护延长时长、衰减期剩余时长一致，但对积分贡献要累计。受衰减期的影响，每次延长时长所对应的积分贡献逐渐减小。每延长x分钟燃烧守护时长，公会增加的积分=x分钟*该系数。 值 uint32 / */
        /// <summary>
        /// If the score gap is at least this value, the extra buff is applied, so it pairs with the
        /// threshold at 11.
        /// </summary>
        RES_ACTIVITY_CONST_VALUE_ACT_CAMPBATTLE_EXTRABUFF = 20, /* 阵营战双方公会积分绝对差大于等于，则额外吸纳BufferID uint32 / */
        /// <summary>
        /// From this member on, names switch to the RES_ACT_CONST prefix, but the values continue
        /// the same sequence.
        /// </summary>
        RES_ACT_CONST_LUCKGATHER_PAT_DROP = 21,            /* 福袋聚宝爆米花每次摇出足迹奖励 drop_id u32 大于0 */
        RES_ACT_CONST_LUCKGATHER_MAX_HELP = 22,            /* 福袋聚宝玩家助力上限 value u32 大于0 */
        RES_ACT_CONST_LUCKGATHER_HELP_DROP = 23,           /* 福袋聚宝玩家帮助别人获得的次数 drop_id u32 大于0 */
        RES_ACT_CONST_LUCKGATHER_MAX_GATHER = 24,          /* 福袋聚宝可获得的最大福袋数 value u32 大于0 */
    }

    public enum RES_ACTIVITY_LOTTERY_SIGN_TYPE
    {
        RES_ACTIVITY_LOTTERY_SIGN_TYPE_NONE = 0,     /* 无 */
        RES_ACTIVITY_LOTTERY_SIGN_TYPE_TIME = 1,     /* 时间标识 */
        RES_ACTIVITY_LOTTERY_SIGN_TYPE_TODAYTHEME = 2, /* 今日头条 */
        RES_ACTIVITY_LOTTERY_SIGN_TYPE_ACTIVITY = 3, /* 当前活动 */
        RES_ACTIVITY_LOTTERY_CELEBRATION_LOTTERY = 4, /* 庆典祈愿 */
        RES_ACTIVITY_LOTTERY_THEME_LOTTERY = 5,      /* 限时祈愿 */
    }

}
