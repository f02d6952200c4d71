/*
 * Defines integer result codes where zero is success and every other value is negative.
 */
namespace QualifyingNetConfig
{
    public enum ErrorCode {
        SUCCESS = 0,
        SYSTEM_ABNORMAL = -1,
        CLOSE = -100,
        NOT_EXIST_USER_ID = -101,
        /// <summary>
        /// Values are not contiguous, so compare against named members rather than numeric ranges.
        /// </summary>
        CAN_FIND_TEAM = -202,
        NOT_EXIST_TEAM_ID = -203,
        NOT_RECEIVE_SEASON_REWARD = -205,
        FAILED_GET_COUNTDOWN_TIMESTAMP = -403,
        NUMBER_TEAM_EXCEEDS_LIMIT = -404,
        RECONNECTION_EXCEPTION = -501,
        FAILED_CREATE_ROOM = -601
    }
}
