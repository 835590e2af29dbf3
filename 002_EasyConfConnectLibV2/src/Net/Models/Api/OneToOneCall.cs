using GlobalSharedDataLib.GalmeTo.Models.Enums;

namespace EasyConfConnectLibV2.Net.Models.Api
{
    public class OneToOneCall
    {
        /// <summary>
        /// A new call starts Closed until something assigns another state.
        /// </summary>
        public ConnectionState State { get; set; } = ConnectionState.Closed;
    }
}
