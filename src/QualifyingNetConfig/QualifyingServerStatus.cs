/*
 * Defines consecutive status codes from zero, with NONE set to -1, so an uninitialized value reads
 * as CREATE_TEAM rather than NONE.
 */
namespace QualifyingNetConfig
{
    public enum QualifyingServerStatus {
        NONE = -1,
        CREATE_TEAM = 0,
        MATCH_MEMBER = 1,
        MATCH_TEAM = 2,
        COUNTDOWN = 3,
        DC = 4,
        IN_GAMEING = 5,
        ROOM_CLOSE = 6,
        FULL_PEOPLE = 7,
    } 
}
