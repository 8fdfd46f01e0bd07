/*
 * Attribute that pairs a field name with a Type given as the serializer for that field.
 */
using System;

namespace Melrotix.Carbonscape.Attributes
{

    public class GhCustomField : Attribute
    {
        public string FieldName { get; set; }

        public Type Serializer { get; set; }

    }
}
