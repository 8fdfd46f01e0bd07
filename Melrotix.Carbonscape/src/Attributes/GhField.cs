/*
 * Attribute that pairs a field name with a GH_IO data type from the GH_Types enumeration.
 */
using System;
using GH_IO.Types;

namespace Melrotix.Carbonscape.Attributes
{

    public class GhField : Attribute
    {
        public string FieldName { get; set; }
        public GH_Types Type { get; set; }
    }
}
