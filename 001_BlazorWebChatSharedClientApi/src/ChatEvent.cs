/*
 * A chat event carrying only its type, which callers set directly.
 */
using System.Reflection;

namespace BlazorWebChat.Shared.ClientApi
{
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class ChatEvent
    {
        public ChatEventType Type { get; set; }
    }
}
