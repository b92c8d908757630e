/*
 * Lists the three ways of transfer: Courier, SED or MEDO.
 */
namespace ElPacketAnswer
{
    public enum transfer
    {
        Courier,
        SED,
        MEDO
    }
}
