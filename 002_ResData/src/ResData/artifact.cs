/*
 * Holds artifact enums for the stage-up cost currency, the property growth mode during training,
 * and the training tier.
 */
namespace ResData
{
    public enum RES_ARTIFACT_STAGEUP_METERIAL_TYPE
    {
        /// <summary>
        /// Zero marks a stage-up with no cost, and is also the default value.
        /// </summary>
        RES_ARTIFACT_STAGEUP_METERIAL_NONE = 0,      /* 无消耗 */
        RES_ARTIFACT_STAGEUP_METERIAL_GOLD = 1,      /* 金币 */
        RES_ARTIFACT_STAGEUP_METERIAL_DIAMOND = 2,   /* 钻石 */
        RES_ARTIFACT_STAGEUP_METERIAL_ITEM = 3,      /* 物品 */
    }

    public enum RES_ARTIFACT_TRAIN_PROP_GROW_TYPE
    {
        RES_ARTIFACT_TRAIN_PROP_GROW_NORMAL = 0,     /* 正常模式 */
        RES_ARTIFACT_TRAIN_PROP_GROW_MINIMUM = 1,    /* 最小属性模式 */
    }

    public enum RES_ARTIFACT_TRAIN_TYPE
    {
        RES_ARTIFACT_TRAIN_TYPE_NORMAL = 0,          /* 普通 */
        RES_ARTIFACT_TRAIN_TYPE_PRO = 1,             /* 高级 */
    }

}
