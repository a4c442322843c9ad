/*
 * Holds the integer constants shared by the CS protocol classes: size and count limits, peer
 * identifiers, and groups of enumeration-style codes for statuses, reasons, operation types and
 * results. Every value is a compile-time const except CLASS_ID, which is a static readonly field
 * returned by GetClassID. C# copies const values into each assembly that uses them at compile
 * time, so code built against an older copy keeps the old numbers until it is rebuilt. Most groups
 * start at 0 or 1 and rise by one, but some skip values, and some end with a COUNT, MAX or MAX_NUM
 * entry one above their last named code.
 */
using Assets.Plugins.Common;

namespace CSProtocol
{
	/// <summary>
	/// Consts are implicitly static in C#, so every value here is read through the type name, as in
	/// MACROS_OV_CPROTO.CS_ID_SVR. Codes from different groups overlap: 1 is CS_ACCOUNT_OOLINE,
	/// CSDT_RELOGIN_LOBBY_STATUS, BATTLE_REENTER_STATUS and more, so a bare int does not show which
	/// group it belongs to.
	/// </summary>
	public class MACROS_OV_CPROTO : ProtocolObject
	{
		public const int CS_VERSION = 1;
		/// <summary>
		/// CS_ID_CLT, CS_ID_SVR and CS_ID_SVR_FORDBCTX take the distinct values 1, 2 and 3, and
		/// none of them is 0.
		/// </summary>
		public const int CS_ID_CLT = 1;
		public const int CS_ID_SVR = 2;
		public const int CS_ID_SVR_FORDBCTX = 3;
		/// <summary>
		/// Evaluates at compile time to 512000 (4096 × 125), almost eight times the client limit
		/// CS_MAX_CLTPKG_DATA of 65500.
		/// </summary>
		public const int CS_MAX_SVRPKG_DATA = 4096 * 125;
		/// <summary>
		/// 65500 is below 65535, so this limit fits in an unsigned 16-bit value such as a ushort.
		/// </summary>
		public const int CS_MAX_CLTPKG_DATA = 65500;
		public const int MAX_CONNECTION_LIST_NUM = 5;
		public const int MAX_CONNECTION_URL_SIZE = 50;
		public const int CS_ATTR_INDEX_MAX_COUNT = 100;
		public const int CS_PER_ATTR_INDEX_MAX_COUNT = 10;
		public const int CS_HALL_HERO_COUNT = 1;
		public const int CS_ATTR_NTF_MAX_COUNT = 100;
		public const int CS_MAX_SHOW_ATTR_LIST_COUNT = 64;
		public const int CS_PUBLISHER_SZ_STRING_SIZE = 256;
		/// <summary>
		/// Base64 turns every 3 bytes into 4 characters, so 2048 characters decode to at most 1536
		/// bytes.
		/// </summary>
		public const int CS_PUBLISHER_SZ_BASE64_STRING = 2048;
		/// <summary>
		/// By the same 4-to-3 Base64 ratio, 256 characters decode to at most 192 bytes.
		/// </summary>
		public const int CS_SNS_ACCOUNT_BASE64_STRING = 256;
		public const int MAX_IGNORESEQUENCE_MSG_NUM = 8;
		public const int MAX_LOBBY_CONFIG_NUM = 50;
		public const int MAX_LOGIC_TYPE_LIST_NUM = 50;
		public const int CS_MAX_SSKHERO_REBIRTH_THREE_STAR_CARD_NUM = 3;
		public const int MAX_IDENTIFY_SKILL_OPTION_COUNT = 20;
		public const int MAX_NIGHTMARE_MAX_ROLE_COUNT = 5;
		public const int MAX_HERO_LEGEND_FREE_HERO_NUM = 3;
		public const int NPC_TOWARDS_VALUE = 99999;
		public const int MAX_MOVE_PATH = 10;
		public const int MAX_MOVE_PATH_ACTOR_COUNT = 5;
		public const int MAX_ACTOR_CONSTVAL_COUNT = 30;
		public const int MAX_ADD_OBJECT_ONE_PACK = 20;
		public const int MAX_ADD_RESOURCE_ONE_PACK = 60;
		public const int MAX_NPC_CREATOR_PARAM_CNT = 3;
		public const int MAX_DEL_OBJECT_ONE_PACKAGE = 128;
		/// <summary>
		/// This is a separate limit from SCENE_PLAYER_ACTION_COUNT further down, which is 4 and
		/// sits one above the highest action code.
		/// </summary>
		public const int SCENE_PLAYER_ACTION_MAX_COUNT = 6;
		public const int MAX_NPC_MENU_COUNT = 4;
		public const int SCENE_MINIGAME_CARD_COUNT = 3;
		public const int MAX_PVP_ACTOR_IN_TEAM_COUNT = 20;
		public const int MAX_PVP_COMMAND_COUNT = 10;
		public const int MAX_PVP_ACTOR_POS_COUNT = 60;
		public const int MAX_PVP_HERO_COUNT = 16;
		public const int CS_MAX_DUNGEON_SECTION_COUNT = 24;
		public const int CS_GM_MAX_ADD_HERO_NUM = 10;
		public const int CS_GM_MAX_ADD_RPOP_NUM = 69;
		/// <summary>
		/// This is a separate limit from CS_MAX_SVRPKG_DATA (512000) and CS_MAX_CLTPKG_DATA (65500)
		/// and is far smaller than either.
		/// </summary>
		public const int CS_PACKAGE_MAX_SIZE = 2048;
		public const int CS_MAX_MICROCOSM_PROP_USE_COUNT = 200;
		public const int MAX_MICROCOSM_MODIFY_SETTING_NUM = 40;
		public const int MAX_AFKERTASK_TASK_NUM_NTF = 10;
		public const int MAX_AFKERTASK_ASSIST_TASK_NUM = 20;
		public const int MAX_AFKERTASK_INVITE_UNLOCK_NUM = 10;
		public const int CS_MAX_QUIZ_MEMBER_NUM = 3;
		public const int CS_MAX_HEROFAVOR_CHANGE_NUM = 6;
		public const int MAX_FDPOINT_FRIENDNUM = 20;
		public const int CS_RED_POINT_MAX_COUNT = 20;
		public const int MAX_CLIENT_DISPLAY_INFO_NUM = 10;
		public const int CS_RECHARGELIST_MAX_COUNT = 20;
		public const int MAX_CORE_BATTLE_BEHAVIAC_FILE_PATH_LENGTH = 256;
		public const int MAX_CORE_BATTLE_BEHAVIAC_FILE_COUNT_ONCE = 256;
		public const int MAX_CORE_BATTLE_OUT_EVENT_COUNT = 10;
		public const int MAX_REQ_BATTLE_EVENT_CNT = 50;
		public const int CS_MAX_BATTLE_INPUT_COUNT = 256;
		public const int CS_MAX_ONE_DUNGEON_BATTLE_COUNT = 3;
		public const int CS_MAX_DUNGEON_LOG_REPORT_SIZE = 100;
		public const int CS_MAX_DUNGEON_LOG_REPORT_COUNT = 1000;
		public const int CS_MAX_ITEM_USE_PARAM_COUNT = 4;
		public const int CS_MAX_ITEM_USE_NUM = 50;
		public const int MAX_ACTIVITY_ITEM_LIST_NUM = 5;
		public const int MAX_ACTIVITY_NAME_LENGTH = 64;
		public const int MAX_ACTIVITY_LINK_LENGTH = 128;
		public const int MAX_ACTIVITY_DESC_LENGTH = 512;
		public const int MAX_ACTIVITY_DETAIL_DESC_LENGTH = 1024;
		public const int MAX_ACTIVITY_ICON_PATH = 128;
		public const int MAX_ACTIVITY_SHOWCHANNEL_LENGTH = 128;
		public const int MAX_ONCE_NTF_ACTIVITY_COUNT = 15;
		public const int MAX_ACT_PROGRESS_CLASS_COUNT = 4;
		public const int MAX_ACTIVITY_SUM_CHECKIN_DATA_NUM = 5;
		public const int MAX_ACTIVITY_ENTRANCE_NUM = 20;
		public const int CS_MAX_SYS_TIPS_NUM = 10;
		public const int CS_MAX_GET_HISTORY_SYS_TIPS_NUM = 10;
		public const int CS_MAX_SYSTEMLOCK_LIST_NUM = 200;
		public const int CS_MAX_BATTLE_PLAYER_NUM = 2;
		public const int CS_MAX_CODE_STR_SIZE = 64;
		public const int CS_MAX_CODE_ANIMATE_STR_SIZE = 64;
		public const int CS_MAX_CODE_LIST_SIZE = 20;
		public const int LIVEROOM_FRIEND_MAX_NUM = 5;
		public const int MAX_LIVEROOM_WACHER_ONE_PAGE_NUM = 10;
		public const int MAX_BATTLE_COMMAND_COUNT = 2;
		public const int MAX_PLAYER_IN_CAMP = 3;
		public const int BATTLE_REENTER_STATUS = 1;
		public const int MAX_SWEEP_COUNT_ONCE = 10;
		public const int MAX_STORY_PROGRESS_NUM = 3;
		public const int MAX_RICHMAN_OP_RESULT_NUM = 5;
		public const int CS_TPAYAPI_MAX_TOKEN_LEN = 64;
		public const int CS_TPAYAPI_MAX_URL_PARAM_LEN = 1025;
		public const int MAX_AWAKEN_PRICE_COUNT = 2;
		public const int CS_COMPOSE_CULTIVATION_OBJ_MAX_NUM = 999;
		public const int CS_COMPOSE_CULTIVATION_OBJ_DATA_MAX_NUM = 2;
		public const int CS_HERO_SKIN_MAX_CNT = 200;
		public const int CS_ADD_HERO_SKIN_MAX_CNT = 10;
		public const int CS_SECRET_TOKEN_COMPOSE_CHIP_CNT = 5;
		/// <summary>
		/// Evaluates at compile time to 40960 (1024 × 40).
		/// </summary>
		public const int MAX_CLIENT_LOG_LEN = 1024 * 40;
		public const int MAX_CLIENT_LABEL_LEN = 64;
		public const int MAX_UNLOCK_DUNGEON_COUNT = 100;
		public const int MAX_UNLOCK_DUNGEON_TYPE_COUNT = 2;
		public const int CS_PRIOR_LOGIN_SNS_FRIEND_MAX_CNT = 10;
		public const int CS_MAX_DATABIN_VERSION_INFO_CNT = 300;
		public const int CS_MAX_MISSING_DATABIN_INFO_CNT = 50;
		public const int MAX_PASS_HERO_ONCE = 12;
		public const int MAX_UNION_WAR_RECORD_COUNT = 10;
		public const int MACRO_NEWPLAYER_ANALYSIS_LOG_MAX = 40;
		public const int MACRO_SVN_VERSION_STRING_LEN_MAX = 32;
		public const int DUNGOEN_PLAY_NUM_MAX = 10;
		public const int HERO_WALK_FORMATION_NAME_MAX_SIZE = 50;
		public const int MAX_REPORT_CLIENT_PROXY_EXCEPTION_STR_LEN = 257;
		public const int MAX_BATTLE_CODE_FOR_REPLAY_NUM = 40;
		/* 账号状态 */
		public const int CS_ACCOUNT_NEW = 0; /* 新账号 */
		/// <summary>
		/// With CS_ACCOUNT_NEW at 0, an int status field left at its default of 0 matches the
		/// new-account state.
		/// </summary>
		public const int CS_ACCOUNT_OOLINE = 1; /* 在线账号 */

		/* 断线重连的账号状态 */
		public const int CSDT_RELOGIN_HALL_STATUS = 0;						/* 大厅 */
		/// <summary>
		/// Relogin statuses run 0 to 5 without gaps, and HALL takes 0, so a status field left at 0
		/// matches the hall.
		/// </summary>
		public const int CSDT_RELOGIN_LOBBY_STATUS = 1;						/* 房间 */ 
		public const int CSDT_RELOGIN_DUNGEON_STATUS = 2;					/* 战斗 */ 
		public const int CSDT_RELOGIN_LOTTERYROOM_STATUS = 3;            	/* 抽卡房间 */
		public const int CSDT_RELOGIN_UNIONMINER_STATUS = 4;             	/* 公会矿区 */
		public const int CSDT_RELOGIN_UNIONHALL_STATUS = 5;                 /* 公会大厅 */

		public const int MGROUP_SSKHERO_LEVEL_UP_TYPE_ONE = 1;
		/// <summary>
		/// The values are 1 and 2, not 1 and 5; compare against the constants, not against the
		/// number in the name.
		/// </summary>
		public const int MGROUP_SSKHERO_LEVEL_UP_TYPE_FIVE = 2;
		public const int MGROUP_SSKHERO_C_TYPE_LEVEL_UP_MAX_LEVEL = 3;

		/// <summary>
		/// End types run 1 to 9 and none of them uses 0, so a field left at 0 matches no end type.
		/// </summary>
		public const int NIGHTMARE_END_TYPE_SURVIVER_ESCAPE = 1;		/* 大求生者赢 */
		public const int NIGHTMARE_END_TYPE_SURVIVER_LOSE = 2;			/* 求生者失败 */
		public const int NIGHTMARE_END_TYPE_KILLER_WIN = 3;				/* 大杀手赢 */
		public const int NIGHTMARE_END_TYPE_KILLER_LOSE = 4;			/* 大杀手失败 */
		public const int NIGHTMARE_END_TYPE_KILLER_DRAW = 5;			/* 大杀手平局 */
		public const int NIGHTMARE_END_TYPE_KILLER_CHEATED = 6;			/* 大杀手作弊 */
		public const int NIGHTMARE_END_TYPE_SURVIVER_CHEATED = 7;		/* 大求生者作弊 */
		public const int NIGHTMARE_END_TYPE_IN_GAME = 8;				/* 正在游戏 */
		public const int NIGHTMARE_END_TYPE_KILLER_ALL_WIN = 9;			/* 杀手全胜 */

		public const int GAME_GROUP_TYPE_FLAPPY_SEYA = 1;

		/* 公会争霸赛备战状态 */
		public const int UNION_CONTEST_NO_BONFIRE = 0;		//空战
		/// <summary>
		/// NO_BONFIRE takes 0, so a field left at its default matches that state.
		/// </summary>
		public const int UNION_CONTEST_FIRST_BONFIRE = 1;	//第一次备战
		public const int UNION_CONTEST_SECOND_BONFIRE = 2;	//第二次备战

		/* 公会争霸赛操作事件*/
		public const int UNION_NONE = 0;
		/// <summary>
		/// UNION_NONE holds 0 and the operation events run 1 to 4.
		/// </summary>
		public const int UNION_DUNGEON = 1;
		public const int UNION_DETAIL = 2;
		public const int UNION_CONTRIBUTE = 3;
		public const int UNION_SHOP = 4;
		// actor进入类型
		public const int ACTOR_ENTER_TYPE_NONE = 0;
		/// <summary>
		/// ACTOR_ENTER_TYPE_NONE holds 0, so a field left at its default matches neither enter nor
		/// switch.
		/// </summary>
		public const int ACTOR_ENTER_TYPE_ENTER = 1;	// 进入场景
		public const int ACTOR_ENTER_TYPE_SWITCH = 2;	// 场景切换

		// actor移动状态
		public const int ACTOR_MOVE_STATE_STOP = 0;
		public const int ACTOR_MOVE_STATE_WALK = 1;
		
		// actor移动暂停的原因
		public const int STOP_MOVE_REASON_END_MOVE = 0;		// 移动完成
		/// <summary>
		/// Stop reasons run 0 to 5, and END_MOVE takes 0, so a reason field left at 0 matches a
		/// completed move rather than an error.
		/// </summary>
		public const int STOP_MOVE_REASON_CLIENT_REQ = 1;	// 客户端请求暂停
		public const int STOP_MOVE_REASON_ERROR = 2;		// 移动请求发生错误
		public const int STOP_MOVE_REASON_OUT_CONTROL = 3;	// 失控状态
		public const int STOP_MOVE_REASON_NPC_MONITOR = 4;	// NPC坐标寻路被打断
		public const int STOP_MOVE_REASON_NPC_PATROL_RELAX = 5;	// NPC巡逻休息中
		
		// Actor移动请求返回值
		public const int MOVE_RSP_RESULT_FAILED = 0;    // 移动请求失败
		/// <summary>
		/// FAILED is 0 and SUCCESS is 1, so a result left at 0 reads as failure. IN_CD (2) is
		/// nonzero but is also a failure, so a success check must compare with
		/// MOVE_RSP_RESULT_SUCCESS rather than test for nonzero.
		/// </summary>
		public const int MOVE_RSP_RESULT_SUCCESS = 1;   // 移动请求成功
		public const int MOVE_RSP_RESULT_IN_CD = 2;     // 移动请求失败, 因为MOVE_INFO_CD
		
		// Actor的改变速度标记
		public const int SPEED_UP_FLAG_NONE = 0;	// 无标记
		public const int SPEED_UP_FLAG_UP = 1;		// 加速
		public const int SPEED_UP_FLAG_DOWN = 2;	// 减速
		public const int SPEED_UP_FLAG_MISC = 3;	// 其他

		// 切换位置原因
		public const int SWITCH_POS_REASON_NONE = 0;
		public const int SWITCH_POS_REASON_NIGHTMARE_KILLED = 1;	// 恶梦被杀死
		public const int SWITCH_POS_REASON_NIGHTMARE_CLIMB = 2;		// 恶梦坐电梯
		public const int SWITCH_POS_REASON_NIGHTMARE_KILLER_TRANSFER = 3;		// 恶梦危机杀手传送

		//Scene action
		public const int SCENE_PLAYER_ACTION_INVALID = 0;//invalid
		public const int SCENE_PLAYER_ACTION_OPENING_BIGBOX = 1;//open big box 
		public const int SCENE_PLAYER_ACTION_OPENING_SMALLBOX = 2;//open small box
		public const int SCENE_PLAYER_ACTION_SHOW_AGE = 3;//show age 
		/// <summary>
		/// COUNT is one above the last action code, SHOW_AGE at 3, so valid actions satisfy INVALID
		/// &lt; code &lt; COUNT, which gives 1 to 3.
		/// </summary>
		public const int SCENE_PLAYER_ACTION_COUNT = 4;//count
		//minigame type
		public const int SCENE_MINIGAME_TYPE_INVALID = 0;//invalid
		public const int SCENE_MINIGAME_TYPE_FROZEN = 1;//frozen
		public const int SCENE_MINIGAME_TYPE_CARD = 2;//card
		/// <summary>
		/// Under the same rule the valid minigame types are 1 and 2, both below COUNT at 3.
		/// </summary>
		public const int SCENE_MINIGAME_TYPE_COUNT = 3;//count
		//minigame result
		public const int SCENE_MINIGAME_RESULT_TYPE_INVALID = 0;//invalid
		public const int SCENE_MINIGAME_RESULT_TYPE_FAILED = 1;//failed
		public const int SCENE_MINIGAME_RESULT_TYPE_SUCCESS = 2;//success
		public const int SCENE_MINIGAME_RESULT_TYPE_DRAW = 3;//draw
		/// <summary>
		/// The valid results are 1 to 3, with DRAW at 3, all below COUNT at 4.
		/// </summary>
		public const int SCENE_MINIGAME_RESULT_TYPE_COUNT = 4; //count

		/// <summary>
		/// The three modes take 0, 1 and 2, so a field left at 0 matches SCENE_MANNUALPLAY.
		/// </summary>
		public const int SCENE_MANNUALPLAY = 0;//SCENE模式自动托管关闭
		public const int SCENE_AUTOPLAY = 1;//SCENE模式自动托管开启
		public const int SCENE_SMART_AUTOPLAY = 2;//SCENE模式智能托管开启
	
		public const int GM_TESTUSER_SETATTR_TYPE_LEVLE = 0;//白名单玩家设置等级
		public const int GM_TESTUSER_SETATTR_TYPE_DIAMOND = 1;//白名单玩家设置晶钻
		public const int GM_TESTUSER_SETATTR_TYPE_CURRENCY = 2;//白名单玩家设置钻石

		//允诺之石重置英雄原因
		public const int UNIONBOSS_RESET_BATTLECNT = 1;
		public const int UNIONBOSS_RESET_CDTIME = 2;

		//斗技场保护功能重置操作类型
		public const int RESET_GLADIATOR_TYPE_ALL = 0;
		/// <summary>
		/// RESET_GLADIATOR_TYPE_ALL is 0 and the single-item resets run 1 to 7, so a type field
		/// left at 0 selects the reset of everything.
		/// </summary>
		public const int RESET_GLADIATOR_TYPE_CHALLENGE_CD = 1;
		public const int RESET_GLADIATOR_TYPE_CHALLENGE_TIMES = 2;
		public const int RESET_GLADIATOR_TYPE_CHANGE_CD = 3;
		public const int RESET_GLADIATOR_TYPE_CHANGE_TIMES = 4;
		public const int RESET_GLADIATOR_TYPE_SET_ELO = 5;
		public const int RESET_GLADIATOR_TYPE_WINPOINT = 6;
		public const int RESET_GLADIATOR_TYPE_GRADEDATA = 7;

		/// <summary>
		/// ADD is 0, so an operation field left at its default matches an add rather than a delete
		/// or an update.
		/// </summary>
		public const int MGROUP_MICROCOSM_SETTING_OPER_ADD = 0;
		public const int MGROUP_MICROCOSM_SETTING_OPER_DEL = 1;
		public const int MGROUP_MICROCOSM_SETTING_OPER_UPDATE = 2;

		//邮件类型
		public const int MGROUP_CS_MAIL_OPER_NORMAL = 1;
		public const int MGROUP_CS_MAIL_OPER_FRIEND = 2;
		public const int MGROUP_CS_MAIL_OPER_WORDCOLLECTION_ACTIVITY = 3;
		/// <summary>
		/// MAX_TYPE is one above WORDCOLLECTION_ACTIVITY (3). Types start at 1, so an array indexed
		/// directly by type needs 4 slots, and slot 0 holds no type.
		/// </summary>
		public const int MGROUP_CS_MAIL_OPER_MAX_TYPE = 4;

		//回收活动中领奖状态
		public const int RESOURCERECLAIM_STATUS_NONE = 0;
		/// <summary>
		/// NONE is 0 and DONE is 1, so a status left at 0 matches the not-yet-done state.
		/// </summary>
		public const int RESOURCERECLAIM_STATUS_DONE = 1;

		//回收活动领奖请求类型
		public const int RESOURCERECLAIM_REQ_TYPE_FREE = 0;
		public const int RESOURCERECLAIM_REQ_TYPE_PAY = 1;

		//公共区域类型
		public const int MGROUP_PLAYER_COMM_FAIR_AREA = 1;
		public const int MGROUP_PLAYER_COMM_PERSONSPACE = 2;
		public const int MGROUP_PLAYER_COMM_GAMELIFE = 3;
		public const int MGROUP_PLAYER_COMM_JAMIR_INFO = 4;
		/// <summary>
		/// TYPE_MAX is 5, one above JAMIR_INFO (4), and the four area types run 1 to 4.
		/// </summary>
		public const int MGROUP_PLAYER_COMM_TYPE_MAX = 5;

		//跨天类型
		public const int MGROUP_CS_CROSS_DAY_TYPE_INVALID = 0;
		public const int MGROUP_CS_CROSS_DAY_TYPE_12 = 1;
		/// <summary>
		/// The suffixes _12 and _5 are not the values, which are 1 and 2; INVALID holds 0.
		/// </summary>
		public const int MGROUP_CS_CROSS_DAY_TYPE_5 = 2;

		//红点类型
		public const int MGROUP_CS_RED_POINT_INVALID = 0;
		public const int MGROUP_CS_RED_POINT_LOTTERY = 1;//抽卡	
		public const int MGROUP_CS_RED_POINT_MAIL =	2;	//邮箱
		/// <summary>
		/// The values jump from MAIL (2) to UNIONAPPROVE (6), and no red-point type here takes 3, 4
		/// or 5, so the types cannot be treated as contiguous.
		/// </summary>
		public const int MGROUP_CS_RED_POINT_UNIONAPPROVE = 6;//公会审批
		public const int MGROUP_CS_RED_POINT_NEWBIEACHV = 7;	//新手成就
		public const int MGROUP_CS_RED_POINT_NORMALACHV = 8;	//菜鸟成就
		public const int MGROUP_CS_RED_POINT_AFKERTASK = 9;	//指派任务
		public const int MGROUP_CS_RED_POINT_GLADIATOR_AWARD = 10;	//斗技场奖励
		public const int MGROUP_CS_RED_POINT_GLADIATOR_RECORD = 11;	//斗技场对战记录
		/// <summary>
		/// MAX is one above GLADIATOR_RECORD (11), so a table indexed directly by type needs 12
		/// slots, although only 8 types are named besides INVALID.
		/// </summary>
		public const int MGROUP_CS_RED_POINT_MAX = 12;

		//红点确认标记
		public const int MGROUP_CS_RED_POINT_FLAG_NODATA = 0; //无数据
		/// <summary>
		/// NODATA is 0, so a flag left at its default reads as no data.
		/// </summary>
		public const int MGROUP_CS_RED_POINT_FLAG_HASDATA = 1; //有数据

		//玩家性别枚举
		public const int PS_GENDER_TYPE_SECRET = 0;
		/// <summary>
		/// A gender field left at 0 matches PS_GENDER_TYPE_SECRET.
		/// </summary>
		public const int PS_GENDER_TYPE_MALE = 1;
		public const int PS_GENDER_TYPE_FEMALE = 2;

		public const int PS_OPERATION_TYPE_SEND_FLOWER = 1;//点赞
		public const int PS_OPERATION_TYPE_SEND_PRAISE = 2;//喜欢

		//减少活动时间操作类型
		public const int REDUCE_ACTION_TIME = 1; 			// 减少活动时间 
		//减少活动时间操作标志位
		public const int REDUCE_ACTION_TIME_INACTIVE = 0;	// 活动结束后
		/// <summary>
		/// INACTIVE is 0, so a flag left at its default selects the after-the-activity case.
		/// </summary>
		public const int REDUCE_ACTION_TIME_ACTIVE = 1;		// 活动结束前

		//战斗事件类型，严服Debug客户端用
		public const int CSDT_CORE_BATTLE_EVENT_TYPE_END = 1;
		public const int CSDT_CORE_BATTLE_EVENT_TYPE_WAIT_ACTION = 2;
		public const int CSDT_CORE_BATTLE_EVENT_TYPE_CRC_MATCH = 3;
		public const int CSDT_CORE_BATTLE_EVENT_TYPE_MANUAL_COMMAND = 4;
		public const int CSDT_CORE_BATTLE_EVENT_TYPE_AUTO_COMMAND = 5;
		public const int CSDT_CORE_BATTLE_EVENT_TYPE_SET_AIM = 6;
		public const int CSDT_CORE_BATTLE_EVENT_TYPE_AI_SKILL = 7;
		public const int CSDT_CORE_BATTLE_EVENT_TYPE_OUT_CAMP = 8;
		public const int CSDT_CORE_BATTLE_EVENT_TYPE_AFTER_BATTLE = 9;
		public const int CSDT_CORE_BATTLE_EVENT_TYPE_WAIT_COMPLETE = 10;
		public const int CSDT_CORE_BATTLE_EVENT_TYPE_RESULT = 11;
		public const int CSDT_CORE_BATTLE_EVENT_TYPE_ADJUST_COMMAND = 12;
		public const int CSDT_CORE_BATTLE_EVENT_TYPE_CAMP_LOGIC = 13;
		public const int CSDT_CORE_BATTLE_EVENT_TYPE_COMMAND_ERROR = 14;
		/// <summary>
		/// Battle event types run 1 to 15 without gaps, and none of them uses 0.
		/// </summary>
		public const int CSDT_CORE_BATTLE_EVENT_TYPE_RUNTIME = 15;

		/// <summary>
		/// NONE is 0, so an activity with a type field left at 0 has no custom data type.
		/// </summary>
		public const int ACTIVITY_CUSTOM_DATA_TYPE_NONE = 0;			//自定义活动类型定义 - 无自定义
		public const int ACTIVITY_CUSTOM_DATA_TYPE_BARTER = 1;			//自定义活动类型定义 - 以物易物兑换
		public const int ACTIVITY_CUSTOM_DATA_TYPE_WORDCOLLECTION = 2;		//自定义活动类型定义 - 文字收集

		public const int MGROUP_CS_SYSTIP_NORMAL = 0;
		public const int MGROUP_CS_SYSTIP_ONLINE = 1;

		public const int MGROUP_CS_SHOW_TYPE_NORMAL = 0;
		public const int MGROUP_CS_SHOW_TYPE_UNION = 1;

		public const int ANTIADDICT_REPORT_TYPE_ONE_GAME = 1;	//一局游戏
		public const int ANTIADDICT_REPORT_TYPE_ACCUMULATE = 2;	//累计游戏

		//领取礼包码状态码
		public const int CODEAWARD_SUCESS = 1;	//成功领取
		/// <summary>
		/// Codes start at 1 and only 1 means success; 2 and 3 are nonzero but are not successes, so
		/// check for success by comparing with CODEAWARD_SUCESS.
		/// </summary>
		public const int CODEAWARD_ALREADY_AWARD = 2;//已领取
		public const int CODEAWARD_CODEID_INVALID = 3;//无效礼包码

		//副本自动战斗状态
		public const int AUTO_BATTLE_STATE_MANUAL = 0; //手动
		/// <summary>
		/// MANUAL is 0, so a state left at its default matches manual battle.
		/// </summary>
		public const int AUTO_BATTLE_STATE_AUTO = 1;	//	自动

		//单队模式与组队模式
		public const int COMMON_DUNGEON_SINGLE_MODE = 0;	//单队模式
		/// <summary>
		/// SINGLE_MODE is 0, so a mode field left at its default selects the single-team mode.
		/// </summary>
		public const int COMMON_DUNGEON_TEAM_MODE = 1;		//组队模式

		//大富翁操作类型
		public const int RICHMAN_OP_TYPE_READY = 0;//进入准备
		public const int RICHMAN_OP_TYPE_ROLL = 1;//掷骰子
		public const int RICHMAN_OP_TYPE_ANSWER = 2;//回答问题
		public const int RICHMAN_OP_TYPE_ASSIST_ANSWER = 3;//附加回答问题

		//roll骰子范围
		public const int RICHMAN_OP_ROLL_REGION_SMALL = 0;
		public const int RICHMAN_OP_ROLL_REGION_MIDDLE = 1;
		public const int RICHMAN_OP_ROLL_REGION_BIG = 2;

		//军师类型
		public const int RICHMAN_OP_MANUAL = 0;//普通
		public const int RICHMAN_OP_AUTO = 1;//智能

		//处理结果
		public const int RICHMAN_OP_RESULT_TYPE_NONE = 0;//无结果通知
		/// <summary>
		/// Result types run 0 to 7, with NONE at 0.
		/// </summary>
		public const int RICHMAN_OP_RESULT_TYPE_ROLL = 1;//骰子roll
		public const int RICHMAN_OP_RESULT_TYPE_ROLL_RESULT = 2;//roll结果
		public const int RICHMAN_OP_RESULT_TYPE_ONE_MORE = 3;//再来一次
		public const int RICHMAN_OP_RESULT_TYPE_NORMAL_AWARD = 4;//普通奖励
		public const int RICHMAN_OP_RESULT_TYPE_CHEST = 5;//宝箱
		public const int RICHMAN_OP_RESULT_TYPE_PUZZLE = 6;//答题
		public const int RICHMAN_OP_RESULT_TYPE_REFRESH = 7;//刷新

		//服务器日志级别
		public const int MGROUP_SERVER_LOG_NONE = 0;
		/// <summary>
		/// Log levels rise from NONE (0) to BATTLE (5) in the order listed.
		/// </summary>
		public const int MGROUP_SERVER_LOG_ERR = 1;
		public const int MGROUP_SERVER_LOG_WARNING = 2;
		public const int MGROUP_SERVER_LOG_RUN = 3;
		public const int MGROUP_SERVER_LOG_TRACE = 4;
		public const int MGROUP_SERVER_LOG_BATTLE = 5;

		//手机性能等级
		public const int MGROUP_PHONE_LEVEL_VERY_LOW = 1;
		/// <summary>
		/// Phone levels rise with the named tier, 1 for VERY_LOW to 5 for VERY_HIGH, and 0 is not a
		/// defined level.
		/// </summary>
		public const int MGROUP_PHONE_LEVEL_LOW = 2;
		public const int MGROUP_PHONE_LEVEL_MIDDLE = 3;
		public const int MGROUP_PHONE_LEVEL_HIGH = 4;
		public const int MGROUP_PHONE_LEVEL_VERY_HIGH = 5;

		//公会国战领奖类型
		public const int UNION_WAR_COLLECT_AWARD_TYPE_NORMAL = 0;
		public const int UNION_WAR_COLLECT_AWARD_TYPE_SP = 1;
		public const int UNION_WAR_COLLECT_AWARD_TYPE_END = 2;
		public const int UNION_WAR_COLLECT_AWARD_TYPE_SCORE = 3;

		//数据bin文件版本号检查结果
		public const int MGROUP_DATABIN_VERSION_CHECK_RESULT_OK = 0;
		/// <summary>
		/// OK is 0, so a result field left at its default reads as a passed check, not as OLD, NEW,
		/// ADD or MISSING.
		/// </summary>
		public const int MGROUP_DATABIN_VERSION_CHECK_RESULT_OLD = 1;
		public const int MGROUP_DATABIN_VERSION_CHECK_RESULT_NEW = 2;
		public const int MGROUP_DATABIN_VERSION_CHECK_RESULT_ADD = 3;
		public const int MGROUP_DATABIN_VERSION_CHECK_RESULT_MISSING = 4;

		//国战Record类型定义
		public const int MGROUP_UNION_WAR_RECORD_TYPE_ARENA = 0;
		public const int MGROUP_UNION_WAR_RECORD_TYPE_GODDESS = 1;
		public const int MGROUP_UNION_WAR_RECORD_TYPE_MINOR_BATTLE = 2;
		public const int MGROUP_UNION_WAR_RECORD_TYPE_PK_KILL = 3;
		/// <summary>
		/// MAX_COUNT is 4, the number of record types 0 to 3.
		/// </summary>
		public const int MGROUP_UNION_WAR_RECORD_TYPE_MAX_COUNT = 4;

		//法王宝藏操作
		public const int MACRO_POPE_TREASURE_USE_OPER_INVALID = 0;
		/// <summary>
		/// INVALID holds 0, and the two real operations are 1 and 2.
		/// </summary>
		public const int MACRO_POPE_TREASURE_USE_OPER_NEW = 1;
		public const int MACRO_POPE_TREASURE_USE_OPER_OLD = 2;

		//打点上报类型
		public const int CLIENT_TLOG_UPLOAD_TYPE_INVALID = 0;
		/// <summary>
		/// INVALID holds 0, and upload types run 1 to 6.
		/// </summary>
		public const int CLIENT_TLOG_UPLOAD_TYPE_TEAM_OFFLINE_INVITE = 1;
		public const int CLIENT_TLOG_UPLOAD_TYPE_TEAM_OFFLINE_INVITE_JOIN = 2;
		public const int CLIENT_TLOG_UPLOAD_TYPE_UNION_DUNGEON_OFFLINE_INVITE = 3;
		public const int CLIENT_TLOG_UPLOAD_TYPE_UNION_OFFLINE_INVITE = 4;
		public const int CLIENT_TLOG_UPLOAD_TYPE_UNION_OFFLINE_INVITE_JOIN = 5;
		public const int CLIENT_TLOG_UPLOAD_TYPE_NORMAL_SHARE = 6;

		//MGroupLeaveDungeon的reason
		public const int MGROUPLEAVEDUNGEON_REASON_CROSS_DAY = 0;
		/// <summary>
		/// CROSS_DAY is 0, so a reason field left at its default matches the cross-day case.
		/// </summary>
		public const int MGROUPLEAVEDUNGEON_REASON_LEADER_LEAVE = 1;
		public const int MGROUPLEAVEDUNGEON_REASON_TEAM_DISMISS = 2;
		public const int MGROUPLEAVEDUNGEON_REASON_QUIT_TEAM = 3;
		public const int MGROUPLEAVEDUNGEON_REASON_LEADER_DISMISS = 4;

		public const int MGROUP_VERSION_UPDATE_NTF_REASON_CLIENT_OUTOFDATE = 0;
		public const int MGROUP_VERSION_UPDATE_NTF_REASON_VERSION_PUBLISH = 1;
		/// <summary>
		/// MAX_NUM is 2, the count of the reasons 0 and 1.
		/// </summary>
		public const int MGROUP_VERSION_UPDATE_NTF_REASON_MAX_NUM = 2;



		//本类数据在 MACROS_OV_CPROTO 元文件中定义
		public MACROS_OV_CPROTO ()
		{
		}

		/// <summary>
		/// CLASS_ID is static readonly rather than const, so other assemblies read it at run time.
		/// Each class in these files has its own id: 12 here, then 13 and 14.
		/// </summary>
		public static readonly int CLASS_ID = 12;

		/// <summary>
		/// Returns the static CLASS_ID, so every instance reports 12.
		/// </summary>
		public override int GetClassID() { return CLASS_ID; }
	}
}
