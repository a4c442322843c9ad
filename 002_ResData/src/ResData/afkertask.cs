namespace ResData
{
    /// <summary>
    /// Keys for dispatch-task constants. Values marked 万分数 are in units of 1/10000, so 2500 means
    /// 25%.
    /// </summary>
    public enum RES_AFKERTASK_CONST_TYPE
    {
        RES_AFKERTASK_CONST_AFKERTASK_TASK_NUM_PERDAY = 1,   /* 每日基础派遣委托次数 CONST小于20 */
        RES_AFKERTASK_CONST_AFKERTASK_FRIEND_ASSIST_TASK_NUM = 2, /* 每日可请求助战次数 CONST 小于20 */
        RES_AFKERTASK_CONST_AFKERTASK_FIVESTAR_TASK_NUM = 3, /* 每日开启全5星委托后额外获得委托次数 CONST 小于20 */
        RES_AFKERTASK_CONST_MATCHONEHERO_ADDPROBABILITY = 4, /* 匹配到组合，组合中的某个英雄为启用英雄，增加概率的加成数值，万分数 CONST(万分数) */
        /// <summary>
        /// Must be greater than 1 and less than 10000.
        /// </summary>
        RES_AFKERTASK_CONST_PLAYERLEVEL_FACTOR = 5,        /* CONST 大于1小于10000 */
        /// <summary>
        /// Caps how many times the same friend can be picked in one day, and must be below 100.
        /// </summary>
        RES_AFKERTASK_CONST_AFKERTASK_FRIENDTASK_PERDAY = 6, /* 每日好友委托执行次数上限值，指的是一天内同一好友可被选择的次数 CONST小于100 */
        RES_AFKERTASK_CONST_FRIENDASSIST_TASKPROB_ADDITION = 7, /* 助战场次匹配英雄的概率提升常量 CONST小于100 */
        RES_AFKERTASK_CONST_AFKERTASK_UNLOCK_DROP_ID = 8,  /* 委托副本基础掉落解锁掉落ID CONST 做drop表id */
        RES_AFKERTASK_CONST_AFKERTASK_AWAKE_ADDPROBABILITY = 9, /* 觉醒与未觉醒英雄匹配提升数值，万分数 CONST 万分数 */
        /// <summary>
        /// The three- to six-hero ratios share the 1/10000 scale.
        /// </summary>
        RES_AFKERTASK_CONST_AFKERTASK_THREE_HERO_RATIO = 10, /* 组合出现三个启用英雄的占比，万分数 CONST 万分数 */
        RES_AFKERTASK_CONST_AFKERTASK_FOUR_HERO_RATIO = 11, /* 组合出现四个启用英雄的占比，万分数 CONST 万分数 */
        RES_AFKERTASK_CONST_AFKERTASK_FIVE_HERO_RATIO = 12, /* 组合出现五个启用英雄的占比，万分数 CONST 万分数 */
        RES_AFKERTASK_CONST_AFKERTASK_SIX_HERO_RATIO = 13, /* 组合出现六个启用英雄的占比，万分数 CONST 万分数 */
        /// <summary>
        /// Once daily stamina spent on tasks reaches this value, extra tasks can be dispatched.
        /// </summary>
        RES_AFKERTASK_CONST_AFKERTASK_EXTRACOST_TASK_UPLIMIT = 14, /* 每日委托消耗体力达到该值后，可额外派遣委托 count */
        RES_AFKERTASK_CONST_AFKERTASK_EXTRACOST_TASK_HEART_PARAM = 15, /*  委托消耗额外体力每日上限 count */
        RES_AFKERTASK_CONST_AFKERTASK_EXTRACOST_TASK_PROB = 16, /* 委托消耗体力一次委托小时散射比例 万分数 */
        RES_AFKERTASK_CONST_AFKERTASK_EXTRACOST_TASK_DIV = 17, /* 委托消耗体力一次总数散射比例 万分数 */
    }

    /// <summary>
    /// Heart is the only cost kind. NONE is 0, so a default value means no cost.
    /// </summary>
    public enum RES_AFKERTASK_COST_TYPE
    {
        RES_AFKERTASK_COST_TYPE_NONE = 0,
        RES_AFKERTASK_COST_TYPE_HEART = 1,           /*  [defAlias=Heart] */
    }

}
