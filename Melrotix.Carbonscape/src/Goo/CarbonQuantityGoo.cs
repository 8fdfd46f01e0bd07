/*
 * Wraps a CarbonQuantity, which refers to a component and a quantity, for Grasshopper wires. Its
 * text shows the component name, the quantity, the A range and the unit. Casting out can give the
 * raw quantity, its CarbonValue inside a new CarbonValueGoo, or this goo itself; no other target
 * is served.
 */
using Grasshopper.Kernel.Types;
using Melrotix.Carbonscape.Attributes;
using Melrotix.Carbonscape.Common;
using Melrotix.Carbonscape.Model;

namespace Melrotix.Carbonscape.Goo
{ 
    [GhParam("CarbonQuantity", "CarbonQuantity", "Carbonscape collection of carbon quantities and their shearing layer.")]
    public class CarbonQuantityGoo : BaseGoo<CarbonQuantity>
    {
        public override IGH_Goo Duplicate(CarbonQuantity oldValue)
        {
            return new CarbonQuantityGoo { Value = new CarbonQuantity(oldValue) };
        }

        public override string ToString() 
        {
            // The null-conditionals let a quantity without a component still print, with the
            // missing parts left empty.
            return $"{Value.Component?.Name} {Value.Quantity:0.0} x {Value.Component?.ARangeValue:0.00} kgCO₂ / {Value.Component?.ComponentUnit}";
        }

        /// <summary>
        /// A null value never casts. A carbon value goo wraps Value.CarbonValue.
        /// </summary>
        public override bool CastTo<TQ>(ref TQ target)
        {
            if (Value == null)
                return false;

            // This branch is checked first, so a request for object receives the raw
            // CarbonQuantity.
            if (typeof(TQ).IsAssignableFrom(typeof(CarbonQuantity)))
            {
                target = (TQ) (object) Value;
                return true;
            }
            if (typeof(TQ).IsAssignableFrom(typeof(CarbonValueGoo)))
            {
                target = (TQ) (object) new CarbonValueGoo { Value = Value.CarbonValue };
                return true;
            }
            if (typeof(TQ).IsAssignableFrom(typeof(CarbonQuantityGoo)))
            {
                // Returns this instance, not a duplicate.
                target = (TQ) (object) this;
                return true;
            }
            // Unlike the other goo types here, unmatched targets do not fall back to the base
            // cast.
            return false;
        }
    }
}
