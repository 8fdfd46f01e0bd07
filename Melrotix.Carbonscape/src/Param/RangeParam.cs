/*
 * Grasshopper parameter for BoxedRangeGoo items. Its category, subcategory, name, description and
 * nickname all come from BoxedRangeConfig rather than a GhParam attribute, and Icons.Param
 * supplies its icon.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper.Kernel;
using Melrotix.Carbonscape.Goo;

namespace Melrotix.Carbonscape.Param
{
    public class RangeParam : GH_PersistentParam<BoxedRangeGoo>
    {
        private static GH_InstanceDescription MyInstanceDescription
        {
            get
            {
                // NickName comes from a method call on BoxedRangeConfig, unlike the other fields.
                // The whole description is rebuilt on each access.
                return new GH_InstanceDescription
                {
                    Category = BoxedRangeConfig.Category,
                    SubCategory = BoxedRangeConfig.SubCategory,
                    Description = BoxedRangeConfig.Description,
                    Name = BoxedRangeConfig.Name,
                    NickName = BoxedRangeConfig.NickName()
                };
            }
        }

        protected override Bitmap Icon => Icons.Param;

        public RangeParam() : base(MyInstanceDescription)
        {
        }

        public override Guid ComponentGuid => new Guid("{FC9186CD-9816-4747-ABF4-6E08AA171009}");

        /// <summary>
        /// Both prompts return cancel, so the set-one and set-multiple menu commands set nothing.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref BoxedRangeGoo value)
        {
            return GH_GetterResult.cancel;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<BoxedRangeGoo> values)
        {
            return GH_GetterResult.cancel;
        }
    }
}
