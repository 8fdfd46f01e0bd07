/*
 * Grasshopper component that packs a Component, a quantity text and an optional shearing layer
 * into one CarbonQuantity. The text is kept as the Expression. Quantity gets a number only when
 * the whole text parses as a plain number; otherwise it is 0. Nothing is output when no Component
 * arrives.
 */
using System;
using System.Collections.Generic;
using JalleZa.Api;
using Grasshopper.Kernel;
using Melrotix.Carbonscape.Helper;
using Melrotix.Carbonscape.Model;
using Melrotix.Carbonscape.Param;
using System.Globalization;

namespace Melrotix.Carbonscape.Components.CarbonQuantity {


    public class ConstructManualCarbonQuantity : GH_Component {

        /// <summary>
        /// Preset choices for the shearing-layer input. "::" separates a parent layer from a
        /// sub-layer, which is the separator SumCarbonQuantity.GetLevel splits on when grouping.
        /// </summary>
        public List<string> ShearingLayers { get; set; } = new List<string> {"Superstructure",
"Substructure",
"Skin",
"Space Plan",
"Services",
"Superstructure::Floors",
"Superstructure::Beams",
"Superstructure::Columns",
"Superstructure::Structural Walls",
"Substructure::Foundation",
"Substructure::Basement",
"Skin::Facade opaque",
"Skin::Facade transparent",
"Skin::Roofs",
"Space Plan::Separating walls",
"Space Plan::Stairs and ramps",
"Space Plan::Ceilings and raised floors",
"Services::Climate installations",
"Services::Elevators and escalators",
"Services::PV Cells"};

        public ConstructManualCarbonQuantity() : base(
            "Construct quantity", "Projects",
            "Construct Quantity",
            CarbonConfig.Category, CarbonConfig.OnlineCategory) {

        }

        public override Guid ComponentGuid => new Guid("{B718AD96-013A-43AD-8503-D16E3CE77E41}");

        protected override System.Drawing.Bitmap Icon => Icons.CarbonAssemblyLayerParam;

        protected override void RegisterInputParams(GH_InputParamManager pManager) {

            pManager.AddParameter(new ComponentParam(), "Component", "CMP", "Component to assign", GH_ParamAccess.item);
            // The default "1" means an unconnected input counts the component once.
            pManager.AddTextParameter("Quantity", "Q", "Quantity (can contain expressions)", GH_ParamAccess.item, "1");
            var i = pManager.AddParameter(new StringPresetParam(ShearingLayers), "ShearingLayer", "S", "Optional shearing layer", GH_ParamAccess.item);
            // Because the input is optional, an empty layer input leaves the layer null.
            pManager[i].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager) {
            pManager.AddParameter(new CarbonQuantityParam(), "Carbon Quantity", "CQ", "Carbon Quantity", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess da) {

            var component = DataAccessHelper.Fetch<Component>(da, 0);
            // Returning before SetData leaves the output empty for this iteration.
            if (component == null) return;
            // Fetched by parameter name, unlike the index-based fetches around it.
            var quantityExpression = DataAccessHelper.Fetch<string>(da, "Quantity", "Quantity");
            var shearingLayer = DataAccessHelper.Fetch<string>(da, 2);
            var quantity = new Model.CarbonQuantity { Component = component, Expression = quantityExpression };

            // Invariant culture with NumberStyles.Any accepts "1,000.5" as 1000.5, while an
            // expression such as "2*3" fails to parse and gives 0.
            if (double.TryParse(quantity.Expression, NumberStyles.Any, CultureInfo.InvariantCulture, out double result)) {
                quantity.Quantity = result;
            } else {
                quantity.Quantity = 0;
            }

            quantity.ShearingLayer = shearingLayer;

            da.SetData(0, quantity);
        }
    }
}
