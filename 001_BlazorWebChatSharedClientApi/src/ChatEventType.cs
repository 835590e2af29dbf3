/*
 * Lists chat event kinds; Loaded is zero, so new ChatEvents default to it.
 */
namespace BlazorWebChat.Shared.ClientApi
{
    public enum ChatEventType
    {
        Loaded
    }
}
