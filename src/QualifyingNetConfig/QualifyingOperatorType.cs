/*
 * Defines two operation kinds starting at one, so the default value zero matches neither member.
 */
namespace QualifyingNetConfig
{
    public enum QualifyingOperatorType
    {
        CANCEL = 1,
        EXIST = 2,
    }
}
