/*
 * Wraps a CarbonValue for Grasshopper. It builds duplicates through the CarbonValue constructor
 * that takes the old value, and its text shows only the A range.
 */
using JalleZa.Api;
using Grasshopper.Kernel.Types;
using Melrotix.Carbonscape.Attributes;
using Melrotix.Carbonscape.Common;
using Melrotix.Carbonscape.Model;

namespace Melrotix.Carbonscape.Goo
{ 
    [GhParam("CarbonValue", "CarbonValue", "A carbon value is a list of carbon numbers")]
    public class CarbonValueGoo : BaseGoo<CarbonValue>
    {
        public override IGH_Goo Duplicate(CarbonValue oldValue)
        {
            return new CarbonValueGoo()
            {
                Value = new CarbonValue(oldValue)
            };
        }

        public override string ToString()
        {
            var v = Value.ARangeValue;
            return $"Carbon Value: {v} kgCO2₂eq";
        }
    }
}
