/*
 * Grasshopper component that totals CarbonQuantities by shearing layer. It groups the input list
 * either by the full layer name or, when a level of 0 or more is given, by the layer name cut down
 * to that level through GetLevel. Each group's CarbonValues are combined with SetFromRangeSum into
 * a new CarbonValue. The two outputs are parallel lists: the layer at index i belongs to the value
 * at index i.
 */
using System;
using System.Collections.Generic;
using JalleZa.Api;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Melrotix.Carbonscape.Goo;
using Melrotix.Carbonscape.Helper;
using Melrotix.Carbonscape.Model;
using Melrotix.Carbonscape.Param;
using System.Linq;

namespace Melrotix.Carbonscape.Components.CarbonQuantity {

    public class SumCarbonQuantity : GH_Component {

        public SumCarbonQuantity() : base(
            "Carbon Quantity Sum", "SumCarbonQuantity",
            "y",
            CarbonConfig.Category, CarbonConfig.OnlineCategory) {

        }

        public override Guid ComponentGuid => new Guid("{FFED739B-D7E1-4438-8178-8F4D3467DF26}");

        protected override System.Drawing.Bitmap Icon => Icons.EstimateBuilding;

        protected override void RegisterInputParams(GH_InputParamManager pManager) {
            pManager.AddParameter(new CarbonQuantityParam(), "Component", "CMP", "Component to assign", GH_ParamAccess.list);
            // Optional, so the helper's nullable fetch returns null when the input is absent.
            var i = pManager.AddIntegerParameter("Level", "L", "Group by shearing lever level of detail, < 0 means to use all levels available", GH_ParamAccess.item);
            pManager[i].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager) {
            pManager.AddTextParameter("ShearingLayer", "SL", "Shearing Layer", GH_ParamAccess.list);
            pManager.AddParameter(new CarbonValueParam(), "CarbonValues", "CV", "Carbon Values", GH_ParamAccess.list);
        }

        protected override void SolveInstance(IGH_DataAccess da) {


            var carbonQuantities = DataAccessHelper.FetchList<Model.CarbonQuantity>(da, 0);
            var level = DataAccessHelper.Fetch<int?>(da, 1);
            IEnumerable<IGrouping<string, Model.CarbonQuantity>> grouping;
            // Level 0 puts everything in one "Total" group. Level 1 turns "Skin::Roofs",
            // "Skin::Skin::Facade opaque"-style names and "Superstructure" into the groups "Skin"
            // and "Superstructure".
            if (level != null && level >= 0) {
                grouping = carbonQuantities.GroupBy(q => GetLevel(q.ShearingLayer, level.Value));
            } else {
                // Quantities without a shearing layer form their own group with a null key.
                grouping = carbonQuantities.GroupBy(q => q.ShearingLayer);
            }
            var values = new List<Model.CarbonValue>();
            var layers = new List<string>();
            // LINQ GroupBy keeps groups in the order each key first appears in the input, so the
            // output order follows the input.
            foreach (var group in grouping) {
                var groupValues = group.Select(g => g.CarbonValue).ToList();
                var value = new Model.CarbonValue();
                // A new CarbonValue for each group receives the summed range of the group's
                // values.
                value.SetFromRangeSum(groupValues);
                values.Add(value);
                layers.Add(group.Key);
            }

            da.SetDataList(0, layers);
            da.SetDataList(1, values);
        }
        /// <summary>
        /// Level n keeps the first n "::" segments; level 0 always gives "Total". Example:
        /// "Skin::Roofs" at level 1 becomes "Skin", while "Skin" stays "Skin" at any level
        /// from 1 upward. Empty segments are dropped, so "Skin::::Roofs" becomes "Skin::Roofs".
        /// A quantity without a shearing layer keeps the null key.
        /// </summary>
        public string GetLevel(string shearingLayer, int level) {
            if (level == 0) return "Total";
            if (shearingLayer == null) return null;
            var fields = shearingLayer.Split(new string[] { "::" }, StringSplitOptions.RemoveEmptyEntries);
            return string.Join("::", fields.Take(Math.Min(fields.Length, level)));
        }
    }
}
