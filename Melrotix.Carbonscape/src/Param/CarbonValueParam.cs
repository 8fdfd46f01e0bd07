/*
 * Grasshopper parameter that carries CarbonValueGoo items. Its name, nickname and description are
 * taken from the GhParam attribute on CarbonValueGoo.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Melrotix.Carbonscape.Attributes;
using Melrotix.Carbonscape.Goo;

namespace Melrotix.Carbonscape.Param
{
    public class CarbonValueParam : GH_PersistentParam<CarbonValueGoo>
    {
        private static GH_InstanceDescription MyInstanceDescription =>
            GhParam.GetParamDescription<CarbonValueGoo>();

        public CarbonValueParam()
            : base(MyInstanceDescription)
        {
        }

        public override Guid ComponentGuid => new("{19C209F3-4280-4B77-A3F1-933309598E97}");

        /// <summary>
        /// Both prompts return cancel, so the set-one and set-multiple menu commands store nothing.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref CarbonValueGoo value)
        {
            return GH_GetterResult.cancel;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<CarbonValueGoo> values)
        {
            return GH_GetterResult.cancel;
        }
    }
}
