/*
 * Defines calendar entry categories and calendar quest categories, each with a reserved bound or
 * invalid value.
 */
namespace ResData
{
    public enum RES_CALENDAR_DATA_TYPE
    {
        RES_CALENDAR_DATA_NORMAL = 1,                /*  普通数据 */
        RES_CALENDAR_DATA_TIME_LIMITED = 2,          /*  限时数据 */
        RES_CALENDAR_DATA_DUNGEON = 3,               /*  地下城数据 */
        /// <summary>
        /// Counts past the last category, so valid data types lie in 1 to 3.
        /// </summary>
        RES_CALENDAR_DATA_MAX = 4,                   /*  最大值 */
    }

    public enum RES_CALENDAR_QUEST_TYPE
    {
        /// <summary>
        /// Zero is the invalid type, which is also what an unset field holds.
        /// </summary>
        RES_CALENDAR_QUEST_TYPE_INVALID = 0,         /*  无效类型 */
        RES_CALENDAR_QUEST_TYPE_SOLO = 1,            /*  单人 */
        RES_CALENDAR_QUEST_TYPE_TEAM = 2,            /*  组队 */
        RES_CALENDAR_QUEST_TYPE_UNION = 3,           /*  联盟 */
        RES_CALENDAR_QUEST_TYPE_EXP = 4,             /*  经验 */
        RES_CALENDAR_QUEST_TYPE_MICROCOSM = 5,       /*  小宇宙 */
        RES_CALENDAR_QUEST_TYPE_AWAKE = 6,           /*  觉醒 */
        RES_CALENDAR_QUEST_TYPE_LEVEL = 7,           /*  等级 */
        RES_CALENDAR_QUEST_TYPE_MONEY = 8,           /*  钻石 */
        RES_CALENDAR_QUEST_TYPE_CHIP = 9,            /*  碎石 */
    }
}
