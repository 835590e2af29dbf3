/*
 * Server roles; roomLocal is 0, so an unassigned field of this type holds roomLocal.
 */
namespace GlobalSharedDataLib.GalmeTo.Models.Enums
{
    public enum EasyConfConnectServerType
    {
        roomLocal,
        roomForward,
        redistForward,
        license,
        special1,
        localRedistServer
    }
}
