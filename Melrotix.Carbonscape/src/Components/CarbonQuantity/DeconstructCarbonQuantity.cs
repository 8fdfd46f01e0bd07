/*
 * Grasshopper component that unpacks a CarbonQuantity into its Component, CarbonValue, Quantity
 * and Geometry. It is the reverse of building a quantity: each output is written by its registered
 * name, one value per field.
 */
using System;
using JalleZa.Api;
using Grasshopper.Kernel;
using Melrotix.Carbonscape.Goo;
using Melrotix.Carbonscape.Helper;
using Melrotix.Carbonscape.Model;
using Melrotix.Carbonscape.Param;
using Rhino.Geometry;

namespace Melrotix.Carbonscape.Components.CarbonQuantity {

    public class DeconstructCarbonQuantity : GH_Component {

        public DeconstructCarbonQuantity() : base(
            "Deconstruct carbon quantity", "DecCarQuant",
            "Deconstruct carbon quantity",
            CarbonConfig.Category, CarbonConfig.OnlineCategory) {

        }

        public override Guid ComponentGuid => new Guid("{A9D59856-0388-4EEB-B864-F2AF132179B3}");

        protected override System.Drawing.Bitmap Icon => Icons.EstimateBuilding;

        protected override void RegisterInputParams(GH_InputParamManager pManager) {
            // A generic input, so any goo can be wired in; SolveInstance asks the helper for a
            // CarbonQuantity.
            pManager.AddGenericParameter("Carbon Quantity", "CQ", "Carbon Quantity", GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager) {
            pManager.AddParameter(new ComponentParam(), "Component", "CMP", "Component to assign", GH_ParamAccess.item);
            pManager.AddParameter(new CarbonValueParam(), "Carbon value", "CV", "Carbon value", GH_ParamAccess.item);
            // Emits the stored Quantity number as a plain number.
            pManager.AddNumberParameter("Quantity", "Q", "Quantity type (0 = auto, based on component quantity, 1 = Length, 2 = Area, 3 = Volume, 4 = Manual (use multiplier)", GH_ParamAccess.item);
            // List access, so every geometry item of the quantity goes out as a separate item.
            pManager.AddGeometryParameter("Geometry", "G", "The geometry of the component", GH_ParamAccess.list);
        }


        protected override void SolveInstance(IGH_DataAccess da) {
            var carbonQuantity = DataAccessHelper.Fetch<Model.CarbonQuantity>(da, 0);
            // Output names here must match the names registered above exactly, or SetData has no
            // target.
            da.SetData("Component", carbonQuantity.Component);
            da.SetData("Carbon value", carbonQuantity.CarbonValue);
            da.SetData("Quantity", carbonQuantity.Quantity);
            da.SetDataList("Geometry", carbonQuantity.Geometry);
        }
    }
}
