/*
 * Wraps a Collection for Grasshopper wires. Casting out gives the Id for exact int, double or
 * GH_Number requests. Casting in from a number creates a Collection that carries only that Id. The
 * text form combines the A ranges of every item that has a component into one range, shown with
 * the unit of the first such item.
 */
using System;
using System.Linq;
using JalleZa.Api;
using Grasshopper.Kernel.Types;
using Melrotix.Carbonscape.Attributes;
using Melrotix.Carbonscape.Common;

namespace Melrotix.Carbonscape.Goo
{ 
    [GhParam("Collection", "Collection", "Carbonscape collection of components.")]
    public class CollectionGoo : BaseGoo<Collection>
    {
        public override IGH_Goo Duplicate(Collection oldValue)
        {
            return new CollectionGoo() { Value = Collection.FromJson(oldValue.ToJson()) };
        }
        public override bool CastTo<TQ>(ref TQ target)
        {
            // This uses exact type equality rather than IsAssignableFrom, so requests for object,
            // GH_Integer or string go to the base cast instead of getting the Id.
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
            // The cast truncates toward zero, so 3.9 gives Id 3.
            if (source is GH_Number ghNumber)
            {
                Value = new Collection
                {
                    Id = (int)ghNumber.Value
                };

                return true;
            }

            if (source is IConvertible convertibleNumber)
            {
                // Convert.ToInt32 rounds halves to even, so 3.5 gives 4 here while the GH_Number
                // branch gives 3.
                if (source is int || source is double || source is float || source is long || source is short || source is byte)
                {
                    Value = new Collection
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
            // Items without a component are skipped both for the ranges and for choosing the unit.
            var ranges = Value.CollectionItems
                .Where(c => c.Component != null)
                .Select(c => c.Component.ARangeValue)
                .ToList();
            var first = Value.CollectionItems
                .Where(c => c.Component != null)
                ?.FirstOrDefault();
            // With no component items, the text shows only the name, and FromBounds is never
            // reached with an empty list.
            if (first == null)
                return "Collection: " + Value.Name;

            // FromBounds combines the A ranges of all items. The unit comes from the first item
            // alone, and units of the other items are not compared.
            var range = JalleZa.Api.RangeValue.FromBounds(ranges);
            return $"Collection: {Value.Name} {range} kgCO₂eq / {first.Component.ComponentUnit}";
        }
    }
}
