/*
 * Event message with one integer payload, whose timestamp defaults to the local time at which the
 * object is constructed.
 */
using System;

namespace JalleZa.Api.Messages
{
    public class IntegerMessage : IMessage
    {
        public EventType Event { get; set; }
        public int? UserId { get; set; }
        public int? ProjectId { get; set; }
        public string ConnectionId { get; set; }
        public int Message { get; set; }
        public DateTime DateTime { get; set; } = DateTime.Now;
    }
}
