/*
 * Divides range A by range B with RangeValue's / operator and writes the quotient to the single
 * output; both inputs are read by index.
 */
using System;
using System.Drawing;
using JalleZa.Api;
using Grasshopper.Kernel;
using Melrotix.Carbonscape.Helper;
using Melrotix.Carbonscape.Param;

namespace Melrotix.Carbonscape.Components.BoxedRange
{
    public class BoxedRangeDivisionComponent : GH_Component
    {
        public BoxedRangeDivisionComponent() : base("Division Range", BoxedRangeConfig.NickName("Sub"),
            "Division Range", BoxedRangeConfig.Category, BoxedRangeConfig.SubCategory)
        {
        }

        protected override Bitmap Icon => Icons.Divide;
        public override Guid ComponentGuid => new Guid("{3470B9E8-10FF-4A5C-B03A-995A2E38B392}");

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(new RangeParam(), "A", "A", "Range A", GH_ParamAccess.item);
            pManager.AddParameter(new RangeParam(), "B", "B", "Range B", GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new RangeParam(), "Result", "R", "Result of the division", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess da)
        {
            // TryFetch gates each input: if A or B cannot be read, the solve returns before
            // SetData and the output stays empty, so the operator below only runs with two values.
            if (!DataAccessHelper.TryFetch<RangeValue>(da, 0, out var valueA))
                return;
            if (!DataAccessHelper.TryFetch<RangeValue>(da, 1, out var valueB))
                return;
            // A is the dividend and B the divisor, so swapping the inputs changes the result.
            da.SetData(0, valueA / valueB);
        }
    }
}
