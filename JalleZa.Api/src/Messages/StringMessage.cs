/*
 * Event message with a text payload; DateTime has no initializer, so it stays MinValue unless it
 * is assigned.
 */
using System;

namespace JalleZa.Api.Messages
{
    public class StringMessage : IMessage
    {
        public EventType Event { get; set; }
        public int? UserId { get; set; }
        public int? ProjectId { get; set; }
        public string ConnectionId { get; set; }
        public DateTime DateTime { get; set; }
        public string Message { get; set; }
    }
}
