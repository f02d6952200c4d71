/*
 * Defines statistics event identifiers from 1000 in Start/End pairs: each Start is even and its
 * End is the next odd value.
 */
namespace game
{
    public enum StatisticsEventId
    {
        StartExtractResource = 1000,
        EndExtractResource = 1001,
        StartUpdate = 1002,
        EndUpdate = 1003,
        StartReZip = 1004,
        EndReZip = 1005,
        StartReadResources = 1006,
        EndReadResources = 1007
    }
}
