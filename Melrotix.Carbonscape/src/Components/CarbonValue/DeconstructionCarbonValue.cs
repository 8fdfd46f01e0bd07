/*
 * Grasshopper component that splits a CarbonValue into ranges for modules A, B, C and D, biogenic
 * carbon and weight. Each range is divided by one divisor and emitted as a Rhino Interval from its
 * minimum to its maximum.
 */
using System;
using JalleZa.Api;
using Grasshopper.Kernel;
using Melrotix.Carbonscape.Helper;
using Melrotix.Carbonscape.Model;
using Melrotix.Carbonscape.Param;
using Rhino.Geometry;

namespace Melrotix.Carbonscape.Components.CarbonValue {

    public class DeconstructionCarbonValue : GH_Component {

        public DeconstructionCarbonValue() : base(
            "Deconstruct Carbon Value", "DecCarbonValue",
            "Deconstruct carbon quantities in it's modules",
            CarbonConfig.Category, CarbonConfig.ConstructCategory) {

        }

        public override Guid ComponentGuid => new Guid("{1AB11D5D-DBFD-46B2-BDFE-BDDB1E6E66B1}");

        protected override System.Drawing.Bitmap Icon => Icons.EstimateBuilding;

        protected override void RegisterInputParams(GH_InputParamManager pManager) {
            pManager.AddParameter(new CarbonValueParam(), "Carbon Value", "CV",
                                  "Carbon Value to deconstruct", GH_ParamAccess.item);
            // Defaults to 1, which leaves the values unchanged; dividing by floor area instead
            // gives values per unit area.
            pManager.AddNumberParameter("Divide by", "D", "Divide by value (e.g. gfa)", GH_ParamAccess.item, 1);

        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager) {
            pManager.AddIntervalParameter("A", "A", "Module A (construction)", GH_ParamAccess.item);
            pManager.AddIntervalParameter("B", "B", "Module B (maintenance)", GH_ParamAccess.item);
            pManager.AddIntervalParameter("C", "C", "Module C (deconstruction)", GH_ParamAccess.item);
            pManager.AddIntervalParameter("D", "D", "Module D (benefits beyond the scope)", GH_ParamAccess.item);
            // Registered before W, but both are set by name, so the order of the SetData calls
            // below does not matter.
            pManager.AddIntervalParameter("Bio", "Bio", "Biogenic carbon in module A (old)", GH_ParamAccess.item);
            pManager.AddIntervalParameter("W", "W", "Weight (kg)", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess da) {
            var carbonValue = DataAccessHelper.Fetch<Model.CarbonValue>(da, 0);
            // The same divisor applies to every range, including weight.
            var divider = DataAccessHelper.Fetch<double>(da, 1);

            // Example: an A range of 1000–1500 with D = 500 gives the interval 2–3.
            var a = carbonValue.ARangeValue / divider;
            var b = carbonValue.BRangeValue / divider;
            var c = carbonValue.CRangeValue / divider;
            var d = carbonValue.DRangeValue / divider;
            var weight = carbonValue.WeightRangeValue / divider;
            var bio = carbonValue.Co2SequesteredRangeValue / divider;

            // Interval takes its two ends from the divided range's Min and Max.
            da.SetData("A", new Interval(a.Min, a.Max));
            da.SetData("B", new Interval(b.Min, b.Max));
            da.SetData("C", new Interval(c.Min, c.Max));
            da.SetData("D", new Interval(d.Min, d.Max));
            da.SetData("W", new Interval(weight.Min, weight.Max));
            da.SetData("Bio", new Interval(bio.Min, bio.Max));
        }
    }
}
