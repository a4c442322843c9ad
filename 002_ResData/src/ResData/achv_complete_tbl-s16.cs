/*
 * Groups three small enums: research question kinds, achievement categories with an invalid zero
 * and a count, and weak-guide display kinds.
 */
namespace ResData
{
    public enum RESEARCH_TYPE
    {
        RESEARCH_SINGLE_SELECT = 1,
        RESEARCH_MULTI_SELECT = 2,
        RESEARCH_MULTI_QUEST = 3,
    }

    public enum RES_ACHIEVE_TYPE
    {
        RES_ACHIEVE_TYPE_INVALID = 0,
        RES_ACHIEVE_TYPE_ADVENTURE = 1,
        RES_ACHIEVE_TYPE_TRAIN = 2,
        RES_ACHIEVE_TYPE_ACTIVITY = 3,
        RES_ACHIEVE_TYPE_COUNT = 4,
    }

    public enum RES_ACHV_QUEST_WEAKGUIDE_TYPE
    {
        WEAKGUIDE_TYPE_NONE = 0,
        /// <summary>
        /// Value 1 is skipped, so no member maps to it.
        /// </summary>
        WEAKGUIDE_TYPE_CIRCLE = 2,
        WEAKGUIDE_TYPE_TIPS = 3,
    }

}
