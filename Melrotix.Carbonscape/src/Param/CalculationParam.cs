/*
 * Grasshopper parameter that carries CalculationGoo items. Its name, nickname and description come
 * from the GhParam attribute on CalculationGoo, and its subcategory is the params one.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Melrotix.Carbonscape.Attributes;
using Melrotix.Carbonscape.Goo;
using Rhino.Geometry;

namespace Melrotix.Carbonscape.Param
{
    [GhParam("Calculation", "Calculation", "Carbonscape Calculation")]
    public class CalculationParam : GH_PersistentParam<CalculationGoo>
    {
        private static GH_InstanceDescription MyInstanceDescription =>
            GhParam.GetParamDescription<CalculationGoo>();

        public CalculationParam()
            : base(MyInstanceDescription)
        {
        }

        public override Guid ComponentGuid => new("{7BD46FAD-BE43-45B6-93A0-1906F84C67D5}");

        protected override GH_GetterResult Prompt_Singular(ref CalculationGoo value)
        {
            // Returning cancel leaves the value unset, so nothing can be picked from Rhino into
            // this parameter.
            return GH_GetterResult.cancel;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<CalculationGoo> values)
        {
            return GH_GetterResult.cancel;
        }
    }
}
