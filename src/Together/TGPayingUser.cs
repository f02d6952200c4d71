/*
 * Defines four payer tiers valued zero to three, so the default value is TGNonPayingUser.
 */
namespace Together
{
    public enum TGPayingUser
    {
        TGNonPayingUser = 0,
        TGSmallPaymentUser = 1,
        TGMediumPaymentUser = 2,
        TGLargePaymentUser = 3
    }
}
