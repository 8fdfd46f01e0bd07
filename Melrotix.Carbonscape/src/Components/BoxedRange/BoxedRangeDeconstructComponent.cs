/*
 * Splits a range back into its two numbers: the single range input is read as a BoxedRangeGoo, and
 * the Min and Max of its Value are written to outputs of the same names.
 */
using System;
using System.Drawing;
using Grasshopper.Kernel;
using Melrotix.Carbonscape.Goo;
using Melrotix.Carbonscape.Helper;
using Melrotix.Carbonscape.Param;

namespace Melrotix.Carbonscape.Components.BoxedRange
{
    public class BoxedRangeDeconstructComponent : GH_Component
    {
        public BoxedRangeDeconstructComponent() : base("Deconstruct Range", BoxedRangeConfig.NickName("Dec"),
            "Deconstruct a range into components", BoxedRangeConfig.Category, BoxedRangeConfig.SubCategory)
        {
        }

        public override Guid ComponentGuid => new Guid("{5C0C2529-0066-4D29-9225-9083448DA703}");
        protected override Bitmap Icon => Icons.Deconstruct;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // The input is named from BoxedRangeConfig.Name so the by-name fetch in SolveInstance
            // finds the same parameter.
            pManager.AddParameter(new RangeParam(), BoxedRangeConfig.Name, BoxedRangeConfig.NickName(""),
                BoxedRangeConfig.Description, GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddNumberParameter("Min", "Min", "Minimum value", GH_ParamAccess.item);
            pManager.AddNumberParameter("Max", "Max", "Max value", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess da)
        {
            var range = DataAccessHelper.Fetch<BoxedRangeGoo>(da, BoxedRangeConfig.Name);

            // Outputs are set by name, so these strings must match the names registered in
            // RegisterOutputParams.
            da.SetData("Min", range.Value.Min);
            da.SetData("Max", range.Value.Max);
        }
    }
}
