namespace CSProtocol
{

    /// <summary>
    /// Device tiers start at 0, while MGROUP_PHONE_LEVEL further down starts at 1, so the raw
    /// integers of the two enums cannot be swapped for each other.
    /// </summary>
    public enum MGROUP_DEVICE_LEVEL
    {
        MGROUP_DEVICE_LEVEL_VERY_POOR = 0,                   //非常低
        MGROUP_DEVICE_LEVEL_LOWEND = 1,                   //低档机
        MGROUP_DEVICE_LEVEL_MEDIUMEND = 2,                   //中档机
        MGROUP_DEVICE_LEVEL_HIGHEND = 3,                   //高档机
    }

    //macro MGROUP_DUNGEON_PASSSTATE begin
    public enum MGROUP_DUNGEON_PASSSTATE
    {
        MGROUP_DUNGEON_PASSSTATE_NONE = 0,
        MGROUP_DUNGEON_PASSSTATE_NOT_PASS = 1,
        MGROUP_DUNGEON_PASSSTATE_BOSS_KILL = 2,
        MGROUP_DUNGEON_PASSSTATE_PERFECT_PASS = 3,
        /// <summary>
        /// MAX (4) is one past the last real state, which makes it usable as a count for arrays
        /// indexed by pass state (0 to 3); it is not a state of its own.
        /// </summary>
        MGROUP_DUNGEON_PASSSTATE_MAX = 4,
    }
    //macro MGROUP_DUNGEON_PASSSTATE end

    //macro MGROUP_DUNGEON_SECTION_STATE begin
    public enum MGROUP_DUNGEON_SECTION_STATE
    {
        DUNGEON_SECTION_STATE_NORMAL = 0,
        /// <summary>
        /// There is no member with value 1; the two states are 0 and 2.
        /// </summary>
        DUNGEON_SECTION_STATE_FIGHT = 2,
    }
    //macro MGROUP_DUNGEON_SECTION_STATE end

    //macro MGROUP_DUNGEON_STAR_ID begin
    public enum MGROUP_DUNGEON_STAR_ID
    {
        /// <summary>
        /// Star ids start at 1, so an array indexed by them needs a length of 4, or the id has to
        /// be shifted down by one.
        /// </summary>
        DUNGEON_STAR_ID_ONE = 1,
        DUNGEON_STAR_ID_TWO = 2,
        DUNGEON_STAR_ID_THREE = 3,
    }
    //macro MGROUP_DUNGEON_STAR_ID end

    //macro MGROUP_EXTRA_ACTIVITYDATA_TYPE begin
    public enum MGROUP_EXTRA_ACTIVITYDATA_TYPE
    {
        MGROUP_EXTRA_ACTIVITYDATA_TYPE_WORDCOLLECTION = 1,           //汉字收集
        MGROUP_EXTRA_ACTIVITYDATA_TYPE_TREASURESEEKER = 2,           //王者秘宝
        MGROUP_EXTRA_ACTIVITYDATA_TYPE_STARQUIZ = 3,           //星座问答
        MGROUP_EXTRA_ACTIVITYDATA_TYPE_LOGINDAY = 4,           //登入多少天的运营活动
        MGROUP_EXTRA_ACTIVITYDATA_TYPE_INVITENEWUSER = 5,           //有效拉新
        MGROUP_EXTRA_ACTIVITYDATA_TYPE_LIBRAWEAPON = 6,           //天秤武器
        MGROUP_EXTRA_ACTIVITYDATA_TYPE_JIALUOARRIVAL = 7,           //嘉洛到来
        MGROUP_EXTRA_ACTIVITYDATA_TYPE_TWINSPUZZLE = 8,           //双子谜题
        MGROUP_EXTRA_ACTIVITYDATA_TYPE_REFLUX = 9,           //召回活动
        MGROUP_EXTRA_ACTIVITYDATA_TYPE_MERMAID = 10,          //美人鱼活动
        MGROUP_EXTRA_ACTIVITYDATA_TYPE_CAMPBATTLE = 11,          //阵营战活动
        MGROUP_EXTRA_ACTIVITYDATA_TYPE_MASQUERADE = 12,          //魔蝎座化妆舞会
        MGROUP_EXTRA_ACTIVITYDATA_TYPE_RESCUEHERO = 13,          //英雄救美
        MGROUP_EXTRA_ACTIVITYDATA_TYPE_GASHAPONMACHINE = 14,          //扭蛋机活动
        MGROUP_EXTRA_ACTIVITYDATA_TYPE_LUCKGATHER = 15,          //吉光撷影录
        MGROUP_EXTRA_ACTIVITYDATA_TYPE_ATHENAGIFT = 16,          //雅典娜的礼物
        MGROUP_EXTRA_ACTIVITYDATA_TYPE_CHUNLIDELEGATION = 17,          //春丽护工
        MGROUP_EXTRA_ACTIVITYDATA_TYPE_LOTTERY = 18,          //抽奖活动
        MGROUP_EXTRA_ACTIVITYDATA_TYPE_HEROMATCHING = 19,          //欢迎回来活动
        MGROUP_EXTRA_ACTIVITYDATA_TYPE_JIGSAW = 20,          //拼图活动
        MGROUP_EXTRA_ACTIVITYDATA_TYPE_RED_PACKET_ROLL = 21,          //红包卷活动
    }
    //macro MGROUP_EXTRA_ACTIVITYDATA_TYPE end

    //macro MGROUP_FRAGMENT_HERO_STATUS begin
    public enum MGROUP_FRAGMENT_HERO_STATUS
    {
        MGROUP_FRAGMENT_HERO_STATUS_INVALID = 0,
        MGROUP_FRAGMENT_HERO_STATUS_CAN_CHALLENGE = 1,
        MGROUP_FRAGMENT_HERO_STATUS_CAN_ACTIVE = 2,
        /// <summary>
        /// ACTIVE_MAX (3) comes after the last real status (2) and serves as the bound, in the same
        /// way as the other MAX members in this file.
        /// </summary>
        MGROUP_FRAGMENT_HERO_STATUS_ACTIVE_MAX = 3,
    }
    //macro MGROUP_FRAGMENT_HERO_STATUS end

    //macro MGROUP_GALAXYARENA_SPECIALFORMATION_ID begin
    public enum MGROUP_GALAXYARENA_SPECIALFORMATION_ID
    {
        /// <summary>
        /// This is the only member and it starts at 101, so 0 is not a named formation here.
        /// </summary>
        GALAXYARENA_SPECIALFORMATION_ID_FIVEDARKKING = 101, //五螂剑屠阵容
    }
    //macro MGROUP_GALAXYARENA_SPECIALFORMATION_ID end

    //macro MGROUP_GALAXY_ARENA_POINT_TYPE begin
    public enum MGROUP_GALAXY_ARENA_POINT_TYPE
    {
        GRADE_POINT = 1,
        LEGEND_POINT = 2,
        ELO_POINT = 3,
        HONOR_POINT = 4,
    }
    //macro MGROUP_GALAXY_ARENA_POINT_TYPE end

    //macro MGROUP_GAME_GROUP_TYPE begin
    public enum MGROUP_GAME_GROUP_TYPE
    {
        GAME_GROUP_TYPE_FLAPPY_SEYA = 1,                  // 飞翔星矢
    }
    //macro MGROUP_GAME_GROUP_TYPE end

    //macro MGROUP_GLADIATOR_AWARD_TYPE begin
    public enum MGROUP_GLADIATOR_AWARD_TYPE
    {
        /// <summary>
        /// INVALID (0) and MAX (3) bracket the two real award types, so valid values satisfy
        /// INVALID &lt; value &lt; MAX.
        /// </summary>
        GLADIATOR_AWARD_TYPE_INVALID       = (0),
        GLADIATOR_AWARD_TYPE_WINPOINT      = (1),             //胜场数
        GLADIATOR_AWARD_TYPE_HISTORY       = (2),             //历史最高战力
        GLADIATOR_AWARD_TYPE_MAX           = (3),
    }
    //macro MGROUP_GLADIATOR_AWARD_TYPE end

    //macro MGROUP_GLADIATOR_CNT_TYPE begin
    public enum MGROUP_GLADIATOR_CNT_TYPE
    {
        /// <summary>
        /// The same INVALID/MAX bracketing applies here: only 1 and 2 are real count types.
        /// </summary>
        GLADIATOR_CNT_TYPE_INVALID       = (0),
        GLADIATOR_CNT_TYPE_ATTEND        = (1),             //出战次数
        GLADIATOR_CNT_TYPE_RESET         = (2),             //重置次数
        GLADIATOR_CNT_TYPE_MAX           = (3),
    }
    //macro MGROUP_GLADIATOR_CNT_TYPE end

    //macro MGROUP_GM_UNION_CONST_SET_UNION_PARA_TYPE begin
    public enum MGROUP_GM_UNION_CONST_SET_UNION_PARA_TYPE
    {
        GM_UNION_CONST_SET_UNION_PARA_POINT = 1,                   // 公会领地争夺分数
        GM_UNION_CONST_SET_UNION_PARA_WIN_TIME = 2,                   // 公会领地争夺获胜把数
    }
    //macro MGROUP_GM_UNION_CONST_SET_UNION_PARA_TYPE end

    //macro MGROUP_HERO_FATE_STATUS begin
    public enum MGROUP_HERO_FATE_STATUS
    {
        MGROUP_HERO_FATE_FREZON = 0,                   //冻结
        MGROUP_HERO_FATE_ACTIVE = 1,                   //激活
    }
    //macro MGROUP_HERO_FATE_STATUS end

    //macro MGROUP_FREE_TYPE_HERO_PERIOD_TYPE begin
    public enum MGROUP_FREE_TYPE_HERO_PERIOD_TYPE
    {
        PERIOD_TYPE_FOREVER = 0, // 永久免费
        PERIOD_TYPE_WEEK = 1, // 周免,按UTC时间
        PERIOD_TYPE_PERIOD = 2, // 阶段免
    }
    //macro MGROUP_FREE_TYPE_HERO_PERIOD_TYPE end

    //macro MGROUP_IDIP_RESULT_ERROR_CODE begin
    public enum MGROUP_IDIP_RESULT_ERROR_CODE
    {
        /// <summary>
        /// 0 is the only success code; every nonzero value is an error.
        /// </summary>
        IDIP_RESULT_SUCCESS = 0, //执行成功
        IDIP_RESULT_ERROR = 1, //系统错误
        IDIP_RESULT_DATA_NOT_EXIST = 2, //角色未创建
        IDIP_RESULT_TCAPLUS_GET_ERROR = 3, //获取数据失败
        IDIP_RESULT_TCAPLUS_SAVE_ERROR = 4, //保存数据失败
        IDIP_RESULT_INVALID_PARAM_REQUEST = 5, //请求中包含无效参数
        IDIP_RESULT_INVALID_PROP = 6, //无效的道具ID
        /// <summary>
        /// This code is returned when a FlowSerial is seen again, so a repeated request with the
        /// same serial is turned away.
        /// </summary>
        IDIP_RESULT_FLOWSERIAL_HAVE_EXIT = 7, //重复的流水号FlowSerial
        IDIP_RESULT_NOT_ENOUGH_SKINCOIN = 8, //游戏币余额不足
        IDIP_RESULT_PLAYER_NOT_ONLINE = 9, //玩家不在线
        IDIP_RESULT_SKIN_IS_OWN = 10, //重复买皮肤
        IDIP_RESULT_LAST_DEAL_NOT_FINISH = 11, //上一笔订单未完成
        IDIP_RESULT_ALL_WORLD_ARE_BANED = 12, //所有大区都被封停
        IDIP_RESULT_PANDORA_PLAYER_DB_LOCK = 13, //玩家数据库加锁
    }
    //macro MGROUP_IDIP_RESULT_ERROR_CODE end

    //macro MGROUP_INVITENEWUSER_STATUS begin
    public enum MGROUP_INVITENEWUSER_STATUS
    {
        /// <summary>
        /// The statuses run in order of invite progress, with 3 meaning the invite code was entered
        /// and the share was made.
        /// </summary>
        MGROUP_INVITE_NEWUSER_STATUS_NOT_VALID   = (0),                   //无效玩家
        MGROUP_INVITE_NEWUSER_STATUS_NOT_INVITE  = (1),                   //未输入邀请码
        MGROUP_INVITE_NEWUSER_STATUS_HAVE_INVITE = (2),                   //已输入邀请码，但是刚刚创角未分享
        MGROUP_INVITE_NEWUSER_STATUS_HAVE_REGISTER = (3),                 //已经输入邀请码,创角已分享
    }
    //macro MGROUP_INVITENEWUSER_STATUS end

    //macro MGROUP_JAMIR_AWARD_STATUS begin
    public enum MGROUP_JAMIR_AWARD_STATUS
    {
        /// <summary>
        /// DONE (1) means finished but not yet claimed and AWARD (2) means claimed, so a reward can
        /// be granted only from 1.
        /// </summary>
        JAMIR_AWARD_STATUS_DEFAULT = (0),                 //目标未完成
        JAMIR_AWARD_STATUS_DONE = (1),                    //目标已完成，未领取
        JAMIR_AWARD_STATUS_AWARD = (2),                   //目标已完成，已领取
    }
    //macro MGROUP_JAMIR_AWARD_STATUS end

    //macro MGROUP_JAMIR_AWARD_TYPE begin
    public enum MGROUP_JAMIR_AWARD_TYPE
    {
        JAMIR_AWARD_TYPE_INVALID   = (0),                 //无效
        JAMIR_AWARD_TYPE_DAY_FIGHT_NUM   = (1),           //日参与奖励
        JAMIR_AWARD_TYPE_DAY_FIRST_WIN   = (2),           //日大师奖励
    }
    //macro MGROUP_JAMIR_AWARD_TYPE end

    //macro MGROUP_JAMIR_CHAMPION_PLAYER_FIGHT_STATE begin
    public enum MGROUP_JAMIR_CHAMPION_PLAYER_FIGHT_STATE
    {
        JAMIR_CHAMPION_PLAYER_FIGHT_STATE_INIT     = (0),         //初始
        JAMIR_CHAMPION_PLAYER_FIGHT_STATE_PREPARE  = (1),         //预备
        JAMIR_CHAMPION_PLAYER_FIGHT_STATE_FIGHTING = (2),         //战斗中
        JAMIR_CHAMPION_PLAYER_FIGHT_STATE_WIN      = (3),         //胜利
        JAMIR_CHAMPION_PLAYER_FIGHT_STATE_LOSE     = (4),         //失败
        JAMIR_CHAMPION_PLAYER_FIGHT_STATE_ABSTAIN  = (5),         //弃权
    }
    //macro MGROUP_JAMIR_CHAMPION_PLAYER_FIGHT_STATE end

    //macro MGROUP_JAMIR_CHAMPION_STATE begin
    public enum MGROUP_JAMIR_CHAMPION_STATE
    {
        /// <summary>
        /// SIGNUP (1) through DISPLAY (7) follow the tournament order, so comparing two values
        /// tells which stage comes earlier; COUNT (8) gives the total including TRUCE, not a stage.
        /// </summary>
        JAMIR_CHAMPION_STATE_TRUCE = (0),          //非赛期
        JAMIR_CHAMPION_STATE_SIGNUP = (1),         //33赛期-报名期
        JAMIR_CHAMPION_STATE_PREELECT = (2),       //34赛期-预选赛
        JAMIR_CHAMPION_STATE_16_8 = (3),           //35赛期-16进8
        JAMIR_CHAMPION_STATE_8_4 = (4),            //36赛期-8进4
        JAMIR_CHAMPION_STATE_4_2 = (5),            //37赛期-4进2
        JAMIR_CHAMPION_STATE_2_1 = (6),            //38赛期-2进1
        JAMIR_CHAMPION_STATE_DISPLAY = (7),        //39赛期-总决赛
        JAMIR_CHAMPION_STATE_COUNT = (8),          //总数
    }
    //macro MGROUP_JAMIR_CHAMPION_STATE end

    //macro MGROUP_JAMIR_ELIMINATION_SCORE_TYPE begin
    public enum MGROUP_JAMIR_ELIMINATION_SCORE_TYPE
    {
        /// <summary>
        /// COUNT (4) counts NONE plus the three score lines, so an array indexed by this type needs
        /// 4 slots.
        /// </summary>
        JAMIR_ELIMINATION_SCORE_TYPE_NONE       = (0),         //无胜负
        JAMIR_ELIMINATION_SCORE_TYPE_3_0        = (1),         //3:0
        JAMIR_ELIMINATION_SCORE_TYPE_3_1        = (2),         //3:1
        JAMIR_ELIMINATION_SCORE_TYPE_3_2        = (3),         //3:2
        JAMIR_ELIMINATION_SCORE_TYPE_COUNT = (4),          //总数
    }
    //macro MGROUP_JAMIR_ELIMINATION_SCORE_TYPE end

    //macro MGROUP_KPQUERRYQUALIFY_STATUS begin
    public enum MGROUP_KPQUERRYQUALIFY_STATUS
    {
        /// <summary>
        /// Only 1 and 2 are defined, so a default 0 means neither passed nor failed.
        /// </summary>
        KP_QUALIFIED_OK      =   1,                       //通过
        KP_QUALIFIED_NO      =   2,                       //不过
    }
    //macro MGROUP_KPQUERRYQUALIFY_STATUS end
    public enum MGROUP_LANGUAGE_TYPE
    {
        LANGUAGE_TYPE_CHS = 0,                 // 简体
        LANGUAGE_TYPE_CHT = 1,                 // 繁体
    }

    /// <summary>
    /// The type name is spelled with "DUNGOEN" and the members with "MGROUPLEAVEDUNGEON";
    /// references have to use the spellings exactly as they are declared.
    /// </summary>
    public enum MGROUP_LEAVEDUNGOEN_REASON
    {
        MGROUPLEAVEDUNGEON_REASON_CROSS_DAY = 0,                  //跨天
        MGROUPLEAVEDUNGEON_REASON_LEADER_LEAVE = 1,                  //队长离开
        MGROUPLEAVEDUNGEON_REASON_TEAM_DISMISS = 2,                  //友方解散队伍
        MGROUPLEAVEDUNGEON_REASON_QUIT_TEAM = 3,                  //队员退出
        MGROUPLEAVEDUNGEON_REASON_LEADER_DISMISS = 4,                  //队长解散队伍
    }

    //macro MGROUP_LIVEROOM_CREATOR_UI_STATUS begin
    public enum MGROUP_LIVEROOM_CREATOR_UI_STATUS
    {
        LIVEROOM_STATE_NONE = 0,                  //无
        LIVEROOM_STATE_WAITINGLAUNCH = 1,                  //等待发牌状态
        LIVEROOM_STATE_LAUNCHING = 2,                  //正在发牌
        LIVEROOM_STATE_SHOWINGCARD = 3,                  //展示卡牌中
        LIVEROOM_STATE_SHOWINGHERO = 4,                  //展示卡牌英雄中
        LIVEROOM_STATE_SHOWCARDEND = 5,                  //展示结束
    }
    //macro MGROUP_LIVEROOM_CREATOR_UI_STATUS end

    //macro MGROUP_LIVEROOM_OPERATE begin
    public enum MGROUP_LIVEROOM_OPERATE
    {
        LIVEROOM_LOTTERYCARD = 0,                  //发牌
        LIVEROOM_LOTTERYCARD_DONATE = 1,                  //送纸牌，btn名称赞
        LIVEROOM_LOTTERY_CONTINUE = 2,                  //继续抽牌
        LIVEROOM_LOTTERY_ROOMOVER = 3,                  //直播间结束
        LIVEROOM_ROOMCHANGE = 4,                  //换一批
    }
    //macro MGROUP_LIVEROOM_OPERATE end

    //macro MGROUP_LIVEROOM_PLAYEROPERATE begin
    public enum MGROUP_LIVEROOM_PLAYEROPERATE
    {
        LIVEROOM_PLAYER_ENTER = 0,                  //进入直播间
        LIVEROOM_PLAYER_EXIT = 1,                  //退出直播间
    }
    //macro MGROUP_LIVEROOM_PLAYEROPERATE end

    //macro MGROUP_LOGIC_PLAY_TYPE begin
    public enum MGROUP_LOGIC_PLAY_TYPE
    {
        LOGIC_PLAY_TYPE_BATTLE_BEGIN = 0,                  //战斗玩法开始
        LOGIC_PLAY_TYPE_STORY_MAIN_DUNGEON = 1,                  //剧情目标的战斗
        LOGIC_PLAY_TYPE_AQUARIUS_PVE = 2,                  //水瓶星座塔，已经不用了
        LOGIC_PLAY_TYPE_SIMULATION_MANUAL = 3,                  //    模拟战手动，已经不用了
        LOGIC_PLAY_TYPE_SIMULATION_AUTO = 4,                  //     模拟战自动，已经不用了
        LOGIC_PLAY_TYPE_ONLINE_TEST = 5,                  //数值线上测试
        LOGIC_PLAY_TYPE_LIBRA_PVE = 6,                  //天秤宫征途
        LOGIC_PLAY_TYPE_BATTLE_WITNESS = 7,                  //战斗目击
        LOGIC_PLAY_TYPE_REPLAY = 8,                  //战斗回放，已经不用
        LOGIC_PLAY_TYPE_GALAXY_ARENA = 9,                  //戴森球全服PVP
        LOGIC_PLAY_TYPE_SINGLE_CHALLENGE_MAIN_DUNGEON = 10,                 //活动限时限次副本战斗
        LOGIC_PLAY_TYPE_FRIEND_ARENA_PVP = 11,                 //好友切磋
        LOGIC_PLAY_TYPE_NORMAL_MAIN_DUNGEON = 12,                 //创建战局时用到的，创建战局时需要游戏玩法类型，剧情普通副本战斗
        /// <summary>
        /// The entries marked as no longer used, such as 13 here and 16 to 21 below, keep their
        /// values reserved in the same way.
        /// </summary>
        LOGIC_PLAY_TYPE_PRACTICE = 13,                                //已经不用了，废弃，曾用于测试地图
        LOGIC_PLAY_TYPE_OFFLINE_ARENA_PVP = 14,                //旧的竞技场PVP
        LOGIC_PLAY_TYPE_TEAM_CHALLENGE_MAIN_DUNGEON = 15,//多人挑战

        LOGIC_PLAY_TYPE_SKILL_ANALYZE_DUNGEON = 16,                //已经不用了，原技能分析副本
        LOGIC_PLAY_TYPE_MICROCOSM_MATERIAL_DUNGEON_PVE = 17, //个人培养，已经不用了
        LOGIC_PLAY_TYPE_AWAKE_MATERIAL_DUNGEON_PVE = 18, //个人培养，已经不用了
        LOGIC_PLAY_TYPE_MICROCOSM_MATERIAL_DUNGEON_TEAMPVE = 19, //组队培养，已经不用了
        LOGIC_PLAY_TYPE_AWAKE_MATERIAL_DUNGEON_TEAMPVE = 20, //组队培养，已经不用了
        LOGIC_PLAY_TYPE_OFFLINE_ARENA_DEFEND = 21, //旧的竞技场，防守 已经不用了

        LOGIC_PLAY_TYPE_UNION_DUNGEON_SINGLE_PVE = 22, //个人星座圣域
        LOGIC_PLAY_TYPE_UNION_DUNGEON_TEAM_PVE = 23,            // 组队星座圣域
        LOGIC_PLAY_TYPE_UNION_DUNGEON_SINGLE_PVE_WITHSCENE = 24, //个人星座圣域
        LOGIC_PLAY_TYPE_UNION_DUNGEON_TEAM_PVE_WITHSCENE = 25,  // 组队星座圣域
        LOGIC_PLAY_TYPE_TEAM_ARENA = 26,                // 组队竞技
        LOGIC_PLAY_TYPE_RANDOM_DUNGEON = 27,            //无尽黑暗试炼

        LOGIC_PLAY_TYPE_PATROL = 28,            //星座巡航
        LOGIC_PLAY_TYPE_FAIR_ARENA = 29,         //每周701竞技
        LOGIC_PLAY_TYPE_UNION_BOSS_PVE = 30,                //军团BOSS
        LOGIC_PLAY_TYPE_FRIEND_FAIR_ARENA_PVP = 31,                // 好友每周701竞技
        LOGIC_PLAY_TYPE_UNION_WAR_PK = 32,              //军团争霸
        LOGIC_PLAY_TYPE_POPE_TREASURE_PVE = 33,         // 教皇宝藏副本（单）
        LOGIC_PLAY_TYPE_POPE_TREASURE_TEAM_PVE = 34,         // 教皇宝藏副本（组队）
        //新增每日材料副本
        LOGIC_PLAY_TYPE_DAILY_DUNGEON_EARTH = 35,       // 每日地材料
        LOGIC_PLAY_TYPE_DAILY_DUNGEON_WATER = 36,       // 每日水材料
        LOGIC_PLAY_TYPE_DAILY_DUNGEON_FIRE = 37,       // 每日火材料
        LOGIC_PLAY_TYPE_DAILY_DUNGEON_WIND = 38,        // 每日风材料

        LOGIC_PLAY_TYPE_TRIALTOWER_REPLAY = 39, //试炼之塔回放
        LOGIC_PLAY_TYPE_TRIALTOWER_PVE = 40,                //试炼之塔

        LOGIC_PLAY_TYPE_PHANTOM_PVE = 41,          //双子幻境个人副本，已经不用了
        LOGIC_PLAY_TYPE_PHANTOM_TEAM_PVE = 42,                //双子幻境多人副本，已经不用了
        LOGIC_PLAY_TYPE_WEEK_BOSS_PVE = 43,                // 每周BOSS
        LOGIC_PLAY_TYPE_GLADIATOR = 44,                          //众神角斗场
        LOGIC_PLAY_TYPE_FRAGMENT_PVE = 45,  //碎片副本
        LOGIC_PLAY_TYPE_UNION_WAR_ARENA = 46,                // 公会争霸模式
        LOGIC_PLAY_TYPE_DAILYPRACTICE = 47,  //日常练习
        /// <summary>
        /// Entries 48 to 57 are marked as abandoned by their own comments but still hold their
        /// numbers, so a new play type cannot take any value from 48 to 57.
        /// </summary>
        LOGIC_PLAY_TYPE_ACTIVITY_SINGLE_PVE_1 = 48, //活动单人副本，废弃，直接用下一个类型
        LOGIC_PLAY_TYPE_ACTIVITY_SINGLE_PVE_2 = 49, //活动单人副本，废弃，直接用下一个类型
        LOGIC_PLAY_TYPE_ACTIVITY_SINGLE_PVE_3 = 50, //活动单人副本，废弃，直接用下一个类型
        LOGIC_PLAY_TYPE_ACTIVITY_SINGLE_PVE_4 = 51, //活动单人副本，废弃，直接用下一个类型
        LOGIC_PLAY_TYPE_ACTIVITY_SINGLE_PVE_5 = 52, //活动单人副本，废弃，直接用下一个类型
        LOGIC_PLAY_TYPE_ACTIVITY_TEAM_PVE_1 = 53, //活动多人副本，废弃，直接用下一个类型
        LOGIC_PLAY_TYPE_ACTIVITY_TEAM_PVE_2 = 54, //活动多人副本，废弃，直接用下一个类型
        LOGIC_PLAY_TYPE_ACTIVITY_TEAM_PVE_3 = 55, //活动多人副本，废弃，直接用下一个类型
        LOGIC_PLAY_TYPE_ACTIVITY_TEAM_PVE_4 = 56, //活动多人副本，废弃，直接用下一个类型
        LOGIC_PLAY_TYPE_ACTIVITY_TEAM_PVE_5 = 57, //活动多人副本，废弃，直接用下一个类型

        LOGIC_PLAY_TYPE_STORY_REVIEW_DUNGEON = 58, // 剧情回顾的战斗
        LOGIC_PLAY_TYPE_REHEARSAL = 59,                // 征途预演
        LOGIC_PLAY_TYPE_OFFLINE_REHEARSAL = 60, // 征途预演,旧的已经不用了
        LOGIC_PLAY_TYPE_FAIR_ARENA_PVE = 61, // ai对战,已经不用了
        LOGIC_PLAY_TYPE_OFFLINE_WALKTHROUGH = 62,  // 征途通关，用于扫荡剧情副本
        LOGIC_PLAY_TYPE_NIGHT_MARE = 63,                 //阴影神殿
        LOGIC_PLAY_TYPE_UNION_GVG_BATTLE = 64,                 //公会战
        LOGIC_PLAY_TYPE_HERO_LEGEND = 65,                 //英雄传说
        LOGIC_PLAY_TYPE_TREASURESEEKER = 66,                 //王者宝藏
        LOGIC_PLAY_TYPE_DAILY_PRACTICE = 67,                 //每日材料
        LOGIC_PLAY_TYPE_OFFLINE_ARENA_FASTPVE = 68,                //竞技场快速扫荡
        LOGIC_PLAY_TYPE_ADVANCE_TITAN_TEAM_PVE = 69,                //职业泰坦副本
        LOGIC_PLAY_TYPE_GLADIATOR_FAST_PVE = 70,                // gladiator快速扫荡
        LOGIC_PLAY_TYPE_ACTIVITY_MERMAID = 71,                // 美人鱼消消乐
        LOGIC_PLAY_TYPE_ACTIVITY_POSEIDON = 72,                // 海王挑战塔
        LOGIC_PLAY_TYPE_BALANCE_PVE = 73,                // 碎片均衡挑战塔
        LOGIC_PLAY_TYPE_JULIAN_GOLD_TEAMPVE = 74,                //黄金之都组队pve
        LOGIC_PLAY_TYPE_STORY_MIDDLE_HARD_DUNGEON = 75, // 剧情中等难度的战斗
        LOGIC_PLAY_TYPE_STORY_HIGH_HARD_DUNGEON = 76, // 剧情高等难度的战斗
        LOGIC_PLAY_TYPE_JAMIR_CHAMPIONSHIP_PREELECT = 77, // 雅典娜锦标赛预赛
        LOGIC_PLAY_TYPE_JAMIR_CHAMPIONSHIP_ELIMINATION = 78, // 雅典娜锦标赛淘汰赛
        LOGIC_PLAY_TYPE_SINGLE_STAR_LIFE = 79,        // 单人星辰纪元
        LOGIC_PLAY_TYPE_TEAM_STAR_LIFE = 80, // 组队星辰纪元
        LOGIC_PLAY_TYPE_BATTLE_REALTIMEWATCH = 81,                //实时目击战局
        /// <summary>
        /// BATTLE_BEGIN (0) and BATTLE_END (82) act as range markers for battle play types, yet 83
        /// and up to 90 are declared after BATTLE_END, so a check like "value &lt; BATTLE_END"
        /// would leave out 83 through 90.
        /// </summary>
        LOGIC_PLAY_TYPE_BATTLE_END = 82,                  // 战斗玩法结束
        LOGIC_PLAY_TYPE_JAMIR_CHAMPIONSHIP_FINAL = 83, // 雅典娜锦标赛决赛
        LOGIC_PLAY_TYPE_UNION_DELEGATION = 84, //公会委派
        LOGIC_PLAY_TYPE_UNION_STARWISH = 85, //公会星愿
        LOGIC_PLAY_TYPE_UNION_CHESTAWARD = 86, //公会宝箱奖励
        LOGIC_PLAY_TYPE_SHAKAQUIZ       = 87, // 沙加的试炼
        LOGIC_PLAY_TYPE_LOTTERYCARD     = 88, // 直播抽卡玩法, 直播玩法
        LOGIC_PLAY_TYPE_LEVELUP         = 89, // 需要等级大闯关玩法, 云玩法
        LOGIC_PLAY_TYPE_REBIRTH         = 90, // 需要等级2转玩法, 云玩法
        /// <summary>
        /// COMMON_BEGIN (100) and COMMON_END (109) bracket the common scene play types; 101 to 108
        /// fall strictly between them, so a new common type added here has to stay below COMMON_END
        /// or COMMON_END has to move.
        /// </summary>
        LOGIC_PLAY_TYPE_COMMON_BEGIN = 100,                //通用战局的开始
        LOGIC_PLAY_TYPE_COMMON_UNION_SCENE = 101,                //公会玩法
        LOGIC_PLAY_TYPE_COMMON_LOBBY_SCENE = 102,                //公会大厅
        LOGIC_PLAY_TYPE_COMMON_LIVE_LOTTERY = 103,                //直播抽卡
        LOGIC_PLAY_TYPE_COMMON_UNIONMINER = 104,                //公会挖矿玩法
        LOGIC_PLAY_TYPE_COMMON_UNION_BOSS_HALL = 105,                //公会boss大厅，已经不用了
        LOGIC_PLAY_TYPE_COMMON_UNION_WAR_DAILY_SCENE = 106,                //公会争霸日常，已经不用了
        LOGIC_PLAY_TYPE_COMMON_UNION_WAR_BATTLE_SCENE = 107,                //公会争霸战斗，已经不用了
        LOGIC_PLAY_TYPE_COMMON_RICHMAN_GAME = 108, //大富翁玩法
        LOGIC_PLAY_TYPE_COMMON_END = 109,                //通用战局的结束
        /// <summary>
        /// Values from 201 up sit apart from the battle range (0 to 90) and the common range (100
        /// to 109), so they never collide with either bracket.
        /// </summary>
        LOGIC_PLAY_NORMAL_DUNGEON_TYPE = 201,                    //dungeon里的普通地下城交互
        LOGIC_PLAY_UNION_TYPE       = 202,                    //union里的交互   
        LOGIC_PLAY_PVP_TYPE			= 203,                    //pvp交互
        LOGIC_PLAY_TIME_ACTIVITY_TYPE = 204,     //TimeStore里的限时活动玩法
        LOGIC_PLAY_OTHER_TYPE = 205,     //其他玩法
    }
    //macro MGROUP_LOGIC_PLAY_TYPE end

    //macro MGROUP_LOGINPROCESS_STEP_ID begin
    public enum MGROUP_LOGINPROCESS_STEP_ID
    {
        /// <summary>
        /// Steps are numbered from 1 and COUNT (10) is one past the last step (9), so an array
        /// indexed directly by step id needs 10 slots, with slot 0 left unused.
        /// </summary>
        MACRO_LOGINPROCESS_STEP_OPENINGAPP = 1,           //点击打开app
        MACRO_LOGINPROCESS_STEP_CHECK_UPDATE = 2,           //检查更新
        MACRO_LOGINPROCESS_STEP_HIGHLAND_BATTLE = 3,        //高地战鉴权
        MACRO_LOGINPROCESS_STEP_PLAT_AUTH = 4,            //平台鉴权
        MACRO_LOGINPROCESS_STEP_FLYING_EAGLE = 5,           //飞鹰Sdk
        MACRO_LOGINPROCESS_STEP_SELECT_WORLD = 6,           //选择大区
        MACRO_LOGINPROCESS_STEP_LOADING = 7,              //加载资源
        MACRO_LOGINPROCESS_STEP_ENTERING_GAME = 8,        //进入游戏
        /// <summary>
        /// This step comes after ENTERING_GAME in number, so the numeric order of the steps does
        /// not have to match the order of the login flow.
        /// </summary>
        MACRO_LOGINPROCESS_STEP_FLYING_EAGLE_CLOSE = 9,     //飞鹰客服界面关闭
        MACRO_LOGINPROCESS_STEP_COUNT = 10,          //进度总数
    }
    //macro MGROUP_LOGINPROCESS_STEP_ID end

    // macro MGROUP_LOTTERY_SHARE_STEP_NONE begin
    public enum MGROUP_LOTTERY_SHARE_STEP
    {
        MGROUP_LOTTERY_SHARE_STEP_NONE  = 0,
        MGROUP_LOTTERY_SHARE_STEP_TRIGGER   = 1, // 触发
        MGROUP_LOTTERY_SHARE_STEP_SHARE     = 2, // 已分享
        /// <summary>
        /// MAX (3) bounds the share steps 0 to 2; it is not a step that can be reached.
        /// </summary>
        MGROUP_LOTTERY_SHARE_STEP_MAX       = 3,
    }
    // macro MGROUP_LOTTERY_SHARE_STEP_NONE end

    //macro MGROUP_MATCH_STATE begin
    public enum MGROUP_MATCH_STATE
    {
        /// <summary>
        /// The states are numbered in lifecycle order, from INIT to ERASE.
        /// </summary>
        MATCH_STATE_INIT = 0,             //初始化
        MATCH_STATE_CREATE_TEAM = 1,              //队伍创建
        MATCH_STATE_WAIT_TEAM_MATCH = 2,              //等待玩法中其他队伍匹配
        MATCH_STATE_CREATE_BATTLE = 3,              //战局创建
        MATCH_STATE_ERASE = 4,              //销毁
    }
    //macro MGROUP_MATCH_STATE end

    //macro MGROUP_MATCH_TYPE begin
    public enum MGROUP_MATCH_TYPE
    {
        /// <summary>
        /// Match types start at 1 and COUNT (9) is one past the last (8), so arrays indexed by
        /// match type need 9 slots.
        /// </summary>
        MATCH_TYPE_GALAXY_ARENA = 1,//大匹配
        MATCH_TYPE_TEAM = 2,//积分排位
        MATCH_TYPE_TEAM_ARENA_SINGLE = 3,//单排竞技
        MATCH_TYPE_TEAM_ARENA_TEAM = 4,//组队竞技
        MATCH_TYPE_FAIR_ARENA = 5,//701PVP
        MATCH_TYPE_NIGHTMARE = 6,//阴影神殿
        MATCH_TYPE_FRIEND_PVP = 7,//好友对战
        MATCH_TYPE_JAMIRCHAMPION = 8,// 雅典娜冠军
        MATCH_TYPE_COUNT = 9,// 匹配类型总数

    }
    //macro MGROUP_MATCH_TYPE end

    //macro MGROUP_MATERIALDUNGEON_TYPE begin
    public enum MGROUP_MATERIALDUNGEON_TYPE
    {
        MATERIALDUNGEON_TYPE_ALL = 0,                  //全部
        MATERIALDUNGEON_TYPE_SINGLE = 1,                  //个人
        MATERIALDUNGEON_TYPE_TEAM = 2,                  //组队
    }
    //macro MGROUP_MATERIALDUNGEON_TYPE end

    //macro MGROUP_MATERIALDUNGOEN_TYPE begin
    public enum MGROUP_MATERIALDUNGOEN_TYPE
    {
        /// <summary>
        /// The "DUNGOEN" spelling is part of the declared name and is what references must use.
        /// </summary>
        MATERIALDUNGOEN_TYPE_MICROCOSM = 0,                //微缩副本
        MATERIALDUNGOEN_TYPE_AWAKE = 1,                //觉醒副本
        MATERIALDUNGOEN_TYPE_TEAM_MICROCOSM = 2,                //组队微缩副本
        MATERIALDUNGOEN_TYPE_TEAM_AWAKE = 3,                //组队觉醒副本
        MATERIALDUNGOEN_TYPE_PHANTOM_PVE = 4,          //双子幻境个人副本
        MATERIALDUNGOEN_TYPE_PHANTOM_TEAM_AWAKE = 5,          //双子幻境多人副本
    }
    //macro MGROUP_MATERIALDUNGOEN_TYPE end

    //macro MGROUP_MICROCOSM_CONV_TYPE begin
    public enum MGROUP_MICROCOSM_CONV_TYPE
    {
        MGROUP_MICROCOSM_CONV_NONE = 0,                  //无转化
        MGROUP_MICROCOSM_CONV_TO_MISCROCOSM_EXP = 1,                  //微缩活动转化为经验
        MGROUP_MICROCOSM_CONV_TO_GOLD = 2,                  //微缩活动转化为金币
    }
    //macro MGROUP_MICROCOSM_CONV_TYPE end

    //macro MGROUP_MICROCOSM_REFINE_COUNT begin
    public enum MGROUP_MICROCOSM_REFINE_COUNT
    {
        /// <summary>
        /// The values are the actual repeat counts (1 and 5), not sequence indexes, so they can be
        /// used directly as a number of refines.
        /// </summary>
        MICROCOSM_REFINE_COUNT_ONE = (1),              //单次寰宇重铸
        MICROCOSM_REFINE_COUNT_FIVE = (5),   				      //五次寰宇重铸
    }
    //macro MGROUP_MICROCOSM_REFINE_COUNT end

    //macro MGROUP_MICROCOSM_SETTING_OPER_TYPE begin
    public enum MGROUP_MICROCOSM_SETTING_OPER_TYPE
    {
        MGROUP_MICROCOSM_SETTING_OPER_ADD = 0,                  //按设置添加微缩活动
        MGROUP_MICROCOSM_SETTING_OPER_DEL = 1,                  //按设置删掉微缩活动
        MGROUP_MICROCOSM_SETTING_OPER_UPDATE = 2,                  //按设置将微缩活动换成其他
    }
    //macro MGROUP_MICROCOSM_SETTING_OPER_TYPE end

    //macro MGROUP_MINI_GAME_END_TYPE begin
    public enum MGROUP_MINI_GAME_END_TYPE
    {
        MINI_GAME_END_TYPE_WIN = 1,                     //胜利结束
        MINI_GAME_END_TYPE_CANCEL = 2,                     //退出
        MINI_GAME_END_TYPE_FAIL = 3,                     //失败
        MINI_GAME_END_TYPE_TIMEOUT = 4,                     //超时
    }
    //macro MGROUP_MINI_GAME_END_TYPE end

    //macro MGROUP_MINI_GAME_TYPE begin
    public enum MGROUP_MINI_GAME_TYPE
    {
        /// <summary>
        /// BEGIN (0) and END (6) bracket the real mini-game types 1 to 5.
        /// </summary>
        MINI_GAME_TYPE_BEGIN = 0,                   //无
        MINI_GAME_TYPE_BATTLE = 1,                   //战斗玩法
        MINI_GAME_TYPE_DIALOG = 2,                   //对话玩法
        MINI_GAME_TYPE_PUZZLE = 3,                   //表情对消
        MINI_GAME_TYPE_CHOOSE_YOUR_SISTER = 4,                   //选妹子消消乐
        MINI_GAME_TYPE_CHOOSE_BACKGROUND = 5,                   //分支剧情选背景
        MINI_GAME_TYPE_END = 6,                   //小游戏剧情玩法总数
    }
    //macro MGROUP_MINI_GAME_TYPE end

    //macro MGROUP_MULTI_BATTLE_PLAYER_STATE begin
    public enum MGROUP_MULTI_BATTLE_PLAYER_STATE
    {
        /// <summary>
        /// States 1 to 6 follow the battle lifecycle in order; MAX (7) is the count including NONE.
        /// </summary>
        MULTI_BATTLE_PLAYER_STATE_NONE  =   0,                // 无
        MULTI_BATTLE_PLAYER_STATE_INIT  =   1,                // 初始化
        MULTI_BATTLE_PLAYER_STATE_ENTER =   2,                // 进入战局
        MULTI_BATTLE_PLAYER_STATE_BAN   =   3,                // Ban英雄
        MULTI_BATTLE_PLAYER_STATE_READY =   4,                // 选英雄结束
        MULTI_BATTLE_PLAYER_STATE_START =   5,                // 开始战斗
        MULTI_BATTLE_PLAYER_STATE_END   =   6,                // 战斗结束
        MULTI_BATTLE_PLAYER_STATE_MAX   =   7,                // 玩家状态总个数
    }
    //macro MGROUP_MULTI_BATTLE_PLAYER_STATE end

    //macro MGROUP_NIGHTMARE_OP_TYPE begin
    public enum MGROUP_NIGHTMARE_OP_TYPE
    {
        NIGHTMARE_OP_TYPE_ATTACK = 1,                  //击杀
        NIGHTMARE_OP_TYPE_RESCUE = 2,                  //救援
        NIGHTMARE_OP_TYPE_CURE = 3,                  //治疗
        NIGHTMARE_OP_TYPE_TRANSFER = 4,                  //转移
        NIGHTMARE_OP_TYPE_ITEM_CURE = 5,                  //道具：医疗针剂
        NIGHTMARE_OP_TYPE_ITEM_HIDDEN = 6,                  //道具：隐形药剂
        NIGHTMARE_OP_TYPE_ITEM_TRAP = 7,                  //道具：陷阱装置
        NIGHTMARE_OP_TYPE_SEE_ALL = 8,                  //道具：注射药剂
    }
    //macro MGROUP_NIGHTMARE_OP_TYPE end

    //macro MGROUP_OFFLINE_ARENA_OPEN_STATE begin
    public enum MGROUP_OFFLINE_ARENA_OPEN_STATE
    {
        OFFLINE_ARENA_OPEN_STATE_INIT   =   0,                 //初始化
        OFFLINE_ARENA_OPEN_STATE_TIME   =   1,                 //已到达开启时间
        OFFLINE_ARENA_OPEN_STATE_OK     =   2,                 //已经在玩法界面上弹出须知框
    }
    //macro MGROUP_OFFLINE_ARENA_OPEN_STATE end

    //macro MGROUP_OFFLINE_ARENA_POINT_TYPE begin
    public enum MGROUP_OFFLINE_ARENA_POINT_TYPE
    {
        CYCLE_POINT = 1,                   //每日积分
        WEEK_POINT = 2,                   //每周积分
        LEVEL_POINT = 3,                   //等级奖励
    }
    //macro MGROUP_OFFLINE_ARENA_POINT_TYPE end

    //macro MGROUP_ONLINE_STATUS begin
    public enum MGROUP_ONLINE_STATUS
    {
        /// <summary>
        /// Here ONLINE is 0, so a default-initialized value reads as online rather than offline.
        /// </summary>
        ONLINE = 0, //在线
        OFFLINE = 1, //不在线
    }
    //macro MGROUP_ONLINE_STATUS end

    //macro MGROUP_OUTSIDE_SNSFRIEND_INIT_STATE_NOT begin
    public enum MGROUP_OUTSIDE_SNSFRIEND_INIT_STATE
    {
        MGROUP_OUTSIDE_SNSFRIEND_INIT_STATE_NOT   = (0),    //未初始化
        MGROUP_OUTSIDE_SNSFRIEND_INIT_STATE_INITING   = (1),    //正在初始化
        MGROUP_OUTSIDE_SNSFRIEND_INIT_STATE_INIT_FINISH   = (2),    //初始化完成
        /// <summary>
        /// MAX (3) bounds the three init states 0 to 2.
        /// </summary>
        MGROUP_OUTSIDE_SNSFRIEND_INIT_STATE_MAX   = (3),    //初始化最大值
    }
    //macro MGROUP_OUTSIDE_SNSFRIEND_INIT_STATE_NOT end

    //macro MGROUP_PANDORAFLOW_STATUS begin
    public enum MGROUP_PANDORAFLOW_STATUS
    {
    /// <summary>
    /// BUYING is 0, so a zero or unset status reads as a purchase still in progress.
    /// </summary>
    MGROUP_PANDORAFLOW_STATUS_BUYING   =   0,                       //购买中
    MGROUP_PANDORAFLOW_STATUS_FINISH   =   1,                       //已完成
    }
    //macro MGROUP_PANDORAFLOW_STATUS end

    //macro MGROUP_PAYDIRECTLY_BILL_STATE begin
    public enum MGROUP_PAYDIRECTLY_BILL_STATE
    {
        /// <summary>
        /// NONE (0) marks an unset bill and MAX (3) bounds the states; a new bill is 1 and a
        /// delivered one is 2.
        /// </summary>
        MGROUP_PAYDIRECTLY_BILL_NONE     =   0,             //无效的
        MGROUP_PAYDIRECTLY_BILL_NEW      =   1,             //新订单
        MGROUP_PAYDIRECTLY_BILL_DELIVERED =   2,             //已经发货
        MGROUP_PAYDIRECTLY_BILL_MAX      =   3,
    }
    //macro MGROUP_PAYDIRECTLY_BILL_STATE end

    //macro MGROUP_PAYDIRECTLY_DELIVERY_STATE begin
    public enum MGROUP_PAYDIRECTLY_DELIVERY_STATE
    {
        MGROUP_PAYDIRECTLY_DELIVERY_NONE     =   0,             //无效的
        MGROUP_PAYDIRECTLY_DELIVERY_SUCCESS  =   1,             //发货成功
        MGROUP_PAYDIRECTLY_DELIVERY_FAIL     =   2,             //发货失败
        /// <summary>
        /// DUP is kept apart from SUCCESS and FAIL, so a repeated delivery can be told apart from a
        /// first-time outcome.
        /// </summary>
        MGROUP_PAYDIRECTLY_DELIVERY_DUP      =   3,             //发货重复
        MGROUP_PAYDIRECTLY_DELIVERY_MAX      =   4, 
    }
    //macro MGROUP_PAYDIRECTLY_DELIVERY_STATE end

    //macro MGROUP_PAYDIRECTLY_STEP begin
    public enum MGROUP_PAYDIRECTLY_STEP
    {
        /// <summary>
        /// Steps 1 and 2 follow the purchase order: placing the order comes before delivery. MAX
        /// (3) is the bound.
        /// </summary>
        MGROUP_PAYDIRECTLY_STEP_NONE     =   0,             //订单处理无效的步骤
        MGROUP_PAYDIRECTLY_STEP_BUYGOODS  =   1,             //点击购买客户端发起支付下单
        MGROUP_PAYDIRECTLY_STEP_DELIVERY     =   2,             //点击购买成功客户端发起订单发货
        MGROUP_PAYDIRECTLY_STEP_MAX      =   3,
    }
    //macro MGROUP_PAYDIRECTLY_STEP end

    //macro MGROUP_PHONE_LEVEL begin
    public enum MGROUP_PHONE_LEVEL
    {
        /// <summary>
        /// This scale runs from 1 to 5 and has no 0 member, so a zero-initialized field of this
        /// type matches none of the named levels.
        /// </summary>
        MGROUP_PHONE_LEVEL_VERY_LOW = 1,                  //非常低
        MGROUP_PHONE_LEVEL_LOW = 2,                  //低值
        MGROUP_PHONE_LEVEL_MIDDLE = 3,                  //中值
        MGROUP_PHONE_LEVEL_HIGH = 4,                  //高值
        MGROUP_PHONE_LEVEL_VERY_HIGH = 5,                  //非常高
    }
    //macro MGROUP_PHONE_LEVEL end

    //macro MGROUP_PLAYERINFO_COMM_TYPE begin
    public enum MGROUP_PLAYERINFO_COMM_TYPE
    {
        /// <summary>
        /// TYPE_MAX (5) is one past the last common info type (4).
        /// </summary>
        MGROUP_PLAYER_COMM_FAIR_AREA = 1,                  //公正竞技场信息
        MGROUP_PLAYER_COMM_PERSONSPACE = 2,                  //个人信息
        MGROUP_PLAYER_COMM_GAMELIFE = 3,                  //游戏生涯
        MGROUP_PLAYER_COMM_JAMIR_INFO = 4,                // 雅典娜玩家信息
        MGROUP_PLAYER_COMM_TYPE_MAX = 5,                 //通用类型总数
    }
    //macro MGROUP_PLAYERINFO_COMM_TYPE end

    //macro MGROUP_PLAYER_NAME_FLAG begin
    public enum MGROUP_PLAYER_NAME_FLAG
    {
        /// <summary>
        /// Both 1 and 2 count as having a valid name; only 0 means no name.
        /// </summary>
        PLAYER_NAME_NO = 0, //无名
        PLAYER_NAME_SNS_OK = 1,//有效
        PLAYER_NAME_USER_SET = 2,//有效
    }
    //macro MGROUP_PLAYER_NAME_FLAG end

    //macro MGROUP_POPE_TREASURE_AWARD_TYPE begin
    public enum MGROUP_POPE_TREASURE_AWARD_TYPE
    {
        MACRO_POPE_TREASURE_AWARD_INVALID   = (0),                 //无效
        MACRO_POPE_TREASURE_AWARD_BATTLE    = (1),                 //挑战奖励
        MACRO_POPE_TREASURE_AWARD_BOX       = (2),                 //宝箱奖励
    }
    //macro MGROUP_POPE_TREASURE_AWARD_TYPE end

    //macro MGROUP_POPE_TREASURE_STATUS begin
    public enum MGROUP_POPE_TREASURE_STATUS
    {
        /// <summary>
        /// The statuses run in progress order from 0 to 2, so a value of DONE or higher means the
        /// goal is complete.
        /// </summary>
        MACRO_POPE_TREASURE_STATUS_DEFAULT = (0),                 //目标未完成
        MACRO_POPE_TREASURE_STATUS_DOING = (1),                   //进行中
        MACRO_POPE_TREASURE_STATUS_DONE = (2),                    //目标已完成
    }
    //macro MGROUP_POPE_TREASURE_STATUS end

    //macro MGROUP_POPE_TREASURE_TYPE begin
    public enum MGROUP_POPE_TREASURE_TYPE
    {
        MACRO_POPE_TREASURE_INVALID   = (0),                     //无效
        MACRO_POPE_TREASURE_NORMAL = (1),                  //普通
        MACRO_POPE_TREASURE_PRO = (2),                  //高级
    }
    //macro MGROUP_POPE_TREASURE_TYPE end
}
