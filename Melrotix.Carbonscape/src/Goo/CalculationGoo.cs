/*
 * Wraps an API Calculation for Grasshopper wires. Casting out gives the Id as int, double or
 * number goo, or summary text. Casting in from a number builds a new Calculation that holds only
 * that Id, leaving every other field at its default.
 */
using System;
using JalleZa.Api;
using Grasshopper.Kernel.Types;
using Melrotix.Carbonscape.Attributes;
using Melrotix.Carbonscape.Common;

namespace Melrotix.Carbonscape.Goo
{
    [GhParam("Calculation", "Calculation", "CarbonScape collection of components.")]
    public class CalculationGoo : BaseGoo<Calculation>
    {
        public override IGH_Goo Duplicate(Calculation oldValue)
        {
            // Duplicates by a JSON round trip, so the copy holds exactly what ToJson writes and
            // FromJson reads back.
            return new CalculationGoo() { Value = Calculation.FromJson(oldValue.ToJson()) };
        }
        public override bool CastTo<TQ>(ref TQ target)
        {
            // With IsAssignableFrom, requests for object or an interface that int implements also
            // match this first branch and receive the Id.
            if (typeof(TQ).IsAssignableFrom(typeof(int)))
            {
                target = (TQ)(object)Value.Id;
                return true;
            }
            if (typeof(TQ).IsAssignableFrom(typeof(double)))
            {
                target = (TQ)(object)(double)Value.Id;
                return true;
            }
            if (typeof(TQ).IsAssignableFrom(typeof(GH_Integer)))
            {
                target = (TQ)(object)new GH_Integer(Value.Id);
                return true;
            }
            if (typeof(TQ).IsAssignableFrom(typeof(GH_Number)))
            {
                target = (TQ)(object)new GH_Number(Value.Id);
                return true;
            }
            if (typeof(TQ).IsAssignableFrom(typeof(string)))
            {
                // Returns this goo's summary with Id, name and A range.
                target = (TQ)(object)ToString();
                return true;
            }
            return base.CastTo(ref target);
        }

        public override bool CastFrom(object source)
        {
            if (source is GH_Number ghNumber)
            {
                // The cast truncates toward zero, so 12.9 gives Id 12.
                Value = new Calculation
                {
                    Id = (int)ghNumber.Value
                };

                return true;
            }

            if (source is IConvertible convertibleNumber)
            {
                // Only these primitive numeric types qualify; strings and other IConvertible
                // values fall through to the base cast. Convert.ToInt32 rounds halves to even, so
                // 13.5 gives 14 here but 13 in the GH_Number branch above.
                if (source is int || source is double || source is float || source is long || source is short || source is byte)
                {
                    Value = new Calculation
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
            // The summary shows only the A range.
            var range = Value.ARangeValue;
            return $"[ID {Value.Id}] Calculation: {Value.Name} {range} kgCO₂eq / m2";
        }
    }
}
