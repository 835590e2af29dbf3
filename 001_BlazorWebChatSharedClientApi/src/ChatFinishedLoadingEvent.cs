/*
 * Represents a chat event that signals loading has finished; its type is set to Loaded on
 * construction.
 */
using System.Reflection;

namespace BlazorWebChat.Shared.ClientApi
{
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class ChatFinishedLoadingEvent : ChatEvent
    {
        public ChatFinishedLoadingEvent()
        {
            this.Type = ChatEventType.Loaded;
        }
    }
}
