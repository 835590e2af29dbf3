/*
 * Holds an agenda item's title and description, both null until set.
 */
namespace EasyConfConnectLibV2.Net.Models.Api
{
    public class AgendaItem
    {
        public string Title { get; set; }
        public string Description { get; set; }
    }
}
