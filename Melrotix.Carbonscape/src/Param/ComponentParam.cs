/*
 * Grasshopper parameter that carries ComponentGoo items. Its name, nickname and description come
 * from the GhParam attribute on ComponentGoo.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Melrotix.Carbonscape.Attributes;
using Melrotix.Carbonscape.Goo;

namespace Melrotix.Carbonscape.Param
{
    [GhParam("Component", "Component", "Material or assembly component.")]
    public class ComponentParam : GH_PersistentParam<ComponentGoo>
    {
        private static GH_InstanceDescription MyInstanceDescription =>
            GhParam.GetParamDescription<ComponentGoo>();

        public ComponentParam()
            : base(MyInstanceDescription)
        {
        }

        public override Guid ComponentGuid => new("{06003720-5DAD-4A08-B603-033656232DE3}");

        /// <summary>
        /// Returning cancel here and in Prompt_Plural means values can only arrive through wires or
        /// code, never from a Rhino prompt.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref ComponentGoo value)
        {
            return GH_GetterResult.cancel;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<ComponentGoo> values)
        {
            return GH_GetterResult.cancel;
        }
    }
}
