/*
 * Event message with no payload beyond the IMessage fields; its timestamp is MinValue until it is
 * set.
 */
using System;

namespace JalleZa.Api.Messages
{
    public class VoidMessage : IMessage
    {
        public EventType Event { get; set; }
        public int? UserId { get; set; }
        public int? ProjectId { get; set; }
        public string ConnectionId { get; set; }
        public DateTime DateTime { get; set; }
    }
}
