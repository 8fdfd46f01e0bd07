/*
 * Event message that links a required child id to a nullable parent id; its timestamp defaults to
 * local construction time.
 */
using System;

namespace JalleZa.Api.Messages
{
    public class ParentChildMessage : IMessage
    {
        public EventType Event { get; set; }
        public int? UserId { get; set; }
        public int? ProjectId { get; set; }
        public string ConnectionId { get; set; }
        public int? Parent { get; set; }
        public int Child { get; set; }
        public DateTime DateTime { get; set; } = DateTime.Now;
    }
}
