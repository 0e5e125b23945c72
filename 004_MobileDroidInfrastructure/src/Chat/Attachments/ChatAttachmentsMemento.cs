using System.Collections.Generic;

namespace Mobile.Droid.Infrastructure.Chat.Attachments
{
    /// <summary>
    /// What is saved of the chat's attachments: the address under which each file was stored, by
    /// file name.
    /// </summary>
    public class ChatAttachmentsMemento
    {
        public Dictionary<string, string> Attachments { get; set; } = new Dictionary<string, string>();
    }
}
