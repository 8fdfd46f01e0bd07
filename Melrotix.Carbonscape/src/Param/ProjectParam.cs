/*
 * Grasshopper parameter that carries ProjectGoo items. Its description is read from the GhParam
 * attribute on ProjectGoo.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Melrotix.Carbonscape.Attributes;
using Melrotix.Carbonscape.Goo;

namespace Melrotix.Carbonscape.Param
{
    public class ProjectParam : GH_PersistentParam<ProjectGoo>
    {
        private static GH_InstanceDescription MyInstanceDescription =>
            GhParam.GetParamDescription<ProjectGoo>();

        public ProjectParam()
            : base(MyInstanceDescription)
        {
        }

        /// <summary>
        /// Fixed GUID that saved Grasshopper files use to find this parameter type. It must stay
        /// unchanged for them to load.
        /// </summary>
        public override Guid ComponentGuid => new("{253B6B69-6234-4E91-A611-7119F88C04F5}");

        protected override GH_GetterResult Prompt_Singular(ref ProjectGoo value)
        {
            return GH_GetterResult.cancel;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<ProjectGoo> values)
        {
            return GH_GetterResult.cancel;
        }
    }
}
