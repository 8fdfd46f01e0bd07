/*
 * Plain carrier for an untyped message: a numeric type, an optional project, text, and an attached
 * exception.
 */
using System;

namespace JalleZa.Api
{
    public class RawMessage
    {
        public int Type { get; set; }
        public int? Project { get; set; }
        public string Message { get; set; }
        public Exception Exception { get; set; }
    }
}
