/*
 * Reduces a list of ranges to one range by passing the whole list to RangeValue.FromBounds and
 * writing its result to the single output.
 */
using System;
using System.Drawing;
using JalleZa.Api;
using Grasshopper.Kernel;
using Melrotix.Carbonscape.Helper;
using Melrotix.Carbonscape.Param;

namespace Melrotix.Carbonscape.Components.BoxedRange
{
    public class BoxedRangeBoundsComponent : GH_Component
    {
        public BoxedRangeBoundsComponent() : base("Bounds Range", BoxedRangeConfig.NickName("Bounds"),
            "Find all extremes in a list of existing ranges (Highest max, lowest min)", BoxedRangeConfig.Category,
            BoxedRangeConfig.SubCategory)
        {
        }

        public override Guid ComponentGuid => new Guid("{A19E4820-DACB-4DEE-8995-D4A95FB85C41}");
        protected override Bitmap Icon => Icons.Bounds;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // List access hands the whole list to one solve, so all ranges in a branch are
            // combined together.
            pManager.AddParameter(new RangeParam(), "B", "B", "Boxed Ranges", GH_ParamAccess.list);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new RangeParam(), "B", "B", "Range of all extremes", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess da)
        {
            var input = DataAccessHelper.FetchList<RangeValue>(da, 0);
            // A missing or empty list returns before SetData, so the output stays empty instead of
            // receiving a range built from nothing.
            if (input == null || input.Count == 0)
                return;
            var result = RangeValue.FromBounds(input);
            da.SetData(0, result);
        }
    }
}
