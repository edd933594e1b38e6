namespace calsato.Data.Models
{
    /// <summary>
    /// A notice about the messages: they were synced, or their count must be read again.
    /// </summary>
    public class MessageSyncMessage
    {
        public bool IndicateMessageSynced { get; set; }
        public bool RefreshMessageData { get; set; }
    }
}
