/*
 * Wraps an API Component for Grasshopper wires, in the same pattern as CollectionGoo. Duplicates
 * use a JSON round trip. Casting out gives the Id for exact int, double and GH_Number targets.
 * Casting in from a number builds a Component holding only that Id. The text shows the name, the A
 * range to two decimals, and the unit.
 */
using System;
using JalleZa.Api;
using Grasshopper.Kernel.Types;
using Melrotix.Carbonscape.Attributes;
using Melrotix.Carbonscape.Common;

namespace Melrotix.Carbonscape.Goo
{
    [GhParam("Component", "Component", "Carbonscape Assembly or Material")]
    public class ComponentGoo : BaseGoo<Component>
    {
        public override IGH_Goo Duplicate(Component oldValue)
        {
            return new ComponentGoo() { Value = Component.FromJson(oldValue.ToJson()) };
        }
        public override bool CastTo<TQ>(ref TQ target)
        {
            // Exact type match only; any other target, including GH_Integer and string, goes to
            // the base cast.
            if (typeof(TQ) == typeof(int))
            {
                target = (TQ)(object)Value.Id;
                return true;
            }
            if (typeof(TQ) == typeof(double))
            {
                target = (TQ)(object)(double)Value.Id;
                return true;
            }
            if (typeof(TQ) == typeof(GH_Number))
            {
                target = (TQ)(object)new GH_Number(Value.Id);
                return true;
            }
            return base.CastTo(ref target);
        }
        public override bool CastFrom(object source)
        {
            if (source is GH_Number ghNumber)
            {
                // The cast truncates, so 7.8 becomes Id 7. Only Id is set, so a Deconstruct
                // Component node fed this goo outputs defaults for every other field.
                Value = new Component
                {
                    Id = (int)ghNumber.Value
                };

                return true;
            }

            if (source is IConvertible convertibleNumber)
            {
                // Convert.ToInt32 rounds halves to even, so 7.5 gives 8 here but 7 through the
                // GH_Number branch.
                if (source is int || source is double || source is float || source is long || source is short || source is byte)
                {
                    Value = new Component
                    {
                        Id = System.Convert.ToInt32(convertibleNumber)
                    };
                    return true;
                }
            }

            return base.CastFrom(source);
        }

        public override string ToString()
        {
            return $"{Value.Name} ({Value.ARangeValue:0.00} kgCO₂ / {Value.ComponentUnit})";
        }
    }
}
