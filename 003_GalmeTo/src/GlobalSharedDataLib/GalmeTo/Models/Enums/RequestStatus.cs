/*
 * Request progress: none at 0, requested at 1, active at 2.
 */
namespace GlobalSharedDataLib.GalmeTo.Models.Enums;

public enum RequestStatus
{
    None,
    Requested,
    Active
}
