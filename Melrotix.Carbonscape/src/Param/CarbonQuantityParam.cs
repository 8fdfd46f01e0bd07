/*
 * Grasshopper parameter that carries CarbonQuantityGoo items. Its description is read from the
 * GhParam attribute on CarbonQuantityGoo, and it throws at construction if that attribute is
 * missing.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Melrotix.Carbonscape.Attributes;
using Melrotix.Carbonscape.Goo;

namespace Melrotix.Carbonscape.Param
{
    public class CarbonQuantityParam : GH_PersistentParam<CarbonQuantityGoo>
    {
        private static GH_InstanceDescription MyInstanceDescription =>
            GhParam.GetParamDescription<CarbonQuantityGoo>();

        public CarbonQuantityParam()
            : base(MyInstanceDescription)
        {
        }

        /// <summary>
        /// Fixed GUID by which Grasshopper identifies this parameter type in saved files. Changing
        /// it means existing files no longer find it.
        /// </summary>
        public override Guid ComponentGuid => new("{120DB4EA-E5DD-4F43-B1E8-672E25FBF797}");

        protected override GH_GetterResult Prompt_Singular(ref CarbonQuantityGoo value)
        {
            return GH_GetterResult.cancel;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<CarbonQuantityGoo> values)
        {
            return GH_GetterResult.cancel;
        }
    }
}
