/*
 * Tells how a battle is driven: by client or server, manual or automatic, online, offline or
 * stand-alone, or as replay, live broadcast, debug or friend spectating.
 */
namespace ResData
{
    public enum RES_BATTLE_RUN_TYPE
    {
        OFFLINE_MANUAL_CLIENT_RUN_BATTLE = 1,        /* 客户端手动离线跑图 */
        ONLINE_MANUAL_CLIENT_RUN_BATTLE = 2,         /* 客户端手动在线跑图 */
        REPLAY_AUTO_CLIENT_RUN_BATTLE = 3,           /*  战报视频(自动跑图) */
        LIVE_AUTO_CLIENT_RUN_BATTLE = 4,             /*  直播(自动跑图) */
        MANUAL_SERVER_RUN_BATTLE = 5,                /* 服务器逻辑跑图手动跑 */
        STAND_ALONE_MANUAL_CLIENT_RUN_BATTLE = 6,    /* 客户端手动单机跑图 */
        DEBUG_AUTO_CLIENT_RUN_BATTLE = 7,            /*  debug模式（自动跑图） */
        REAL_WATCH_AUTO_CLIENT_RUN_BATTLE = 8,       /*  好友观战（自动跑图） */
    }
}
