/*
 * Event message that carries a HierarchyIdSet along with the shared IMessage fields; DateTime
 * stays MinValue unless it is assigned.
 */
using System;

namespace JalleZa.Api.Messages
{
    public class HierarchyMessage: IMessage
    {
        public EventType Event { get; set; }
        public int? UserId { get; set; }
        public int? ProjectId { get; set; }
        public string ConnectionId { get; set; }
        public DateTime DateTime { get; set; }
        public HierarchyIdSet Hierarchy { get; set; }
    }
}
