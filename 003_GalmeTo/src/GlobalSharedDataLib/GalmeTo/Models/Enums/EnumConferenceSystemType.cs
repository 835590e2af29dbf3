/*
 * Conference system types. NotAssigned is 0 and therefore the default of an unset field, which
 * keeps it distinct from an explicit choice of None (1).
 */
namespace GlobalSharedDataLib.GalmeTo.Models.Enums
{
    public enum EnumConferenceSystemType
    {
        NotAssigned,
        None,
        CCU2,
        CCU,
        SDC8200,
        MCWD50,
        TaidenHCS5300M,
        TaidenHCS4100MC,
        DIS6105,
        TaidenHCS5300Mxml,
        DIS6011Serial,
        BayerQuintaV2,
        CCS1000,
        Dicentis,
        TelevicCocon,
        DIS5900ip,
        AuditelSoftare,
        Virtual,
        DCNSW
    }
}
