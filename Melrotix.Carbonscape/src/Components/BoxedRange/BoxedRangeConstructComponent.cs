/*
 * Builds a range from two numbers. Min and Max are read by parameter name and passed in that order
 * to the RangeValue constructor. The result is wrapped in a BoxedRangeGoo for the output.
 */
using System;
using System.Drawing;
using JalleZa.Api;
using Grasshopper.Kernel;
using Melrotix.Carbonscape.Goo;
using Melrotix.Carbonscape.Helper;
using Melrotix.Carbonscape.Param;

namespace Melrotix.Carbonscape.Components.BoxedRange
{
    public class BoxedRangeConstructComponent : GH_Component
    {
        public BoxedRangeConstructComponent() : base("Construct BRange", "CBoxRange",
            "Create a boxed range from numbers", BoxedRangeConfig.Category, BoxedRangeConfig.SubCategory)
        {
        }

        public override Guid ComponentGuid => new Guid("{A338F603-C9D2-4107-8CA6-9E1D8AE6DB27}");
        protected override Bitmap Icon => Icons.Construct;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddNumberParameter("Min", "Min", "Minimum value", GH_ParamAccess.item);
            pManager.AddNumberParameter("Max", "Max", "Max value", GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new RangeParam(), "Range", "R", "Range", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess da)
        {
            // Fetching by name depends on the names registered in RegisterInputParams; renaming a
            // parameter there must be matched here.
            double min = DataAccessHelper.Fetch<double>(da, "Min");
            double max = DataAccessHelper.Fetch<double>(da, "Max");

            // No check orders the two numbers, so whatever RangeValue does with a min above the
            // max is what reaches the output.
            da.SetData("Range", new BoxedRangeGoo { Value = new RangeValue(min, max) });
        }
    }
}
