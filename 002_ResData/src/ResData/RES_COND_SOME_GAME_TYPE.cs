/*
 * Names two modes, the tower and the arena, for conditions to refer to.
 */
namespace ResData
{
    public enum RES_COND_SOME_GAME_TYPE
    {
        RES_COND_CHALL_TOWER = 1,
        RES_COND_ARENA = 2,                          /* 竞技场 */
    }
}
