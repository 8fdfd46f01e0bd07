/*
 * Grasshopper parameter that carries CollectionGoo items. Its description is built from the
 * GhParam attribute on CollectionGoo and placed in the params subcategory.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Melrotix.Carbonscape.Attributes;
using Melrotix.Carbonscape.Goo;

namespace Melrotix.Carbonscape.Param
{
    [GhParam("Collection", "Collection", "Carbonscape collection of components.")]
    public class CollectionParam : GH_PersistentParam<CollectionGoo>
    {
        /// <summary>
        /// Expression-bodied, so a new description is built on each access. The base constructor
        /// reads it once per instance.
        /// </summary>
        private static GH_InstanceDescription MyInstanceDescription =>
            GhParam.GetParamDescription<CollectionGoo>();

        public CollectionParam()
            : base(MyInstanceDescription)
        {
        }

        public override Guid ComponentGuid => new("{24E96DA8-7290-4680-9C32-A8B97776C0A7}");

        protected override GH_GetterResult Prompt_Singular(ref CollectionGoo value)
        {
            return GH_GetterResult.cancel;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<CollectionGoo> values)
        {
            return GH_GetterResult.cancel;
        }
    }
}
