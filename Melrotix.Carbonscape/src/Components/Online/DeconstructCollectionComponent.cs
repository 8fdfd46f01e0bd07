/*
 * Unpacks a collection received on the single input into its name, the components of its items and
 * their calculation ids, each on its own output. Nothing is output when no collection arrives.
 */
using Grasshopper.Kernel;
using Melrotix.Carbonscape.Helper;
using Melrotix.Carbonscape.Param;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melrotix.Carbonscape.Components.Online
{
    public class DeconstructCollectionComponent : GH_Component
    {
        public DeconstructCollectionComponent()
          : base("Decontruct Collection", "Collection",
            "Deconstruct Collection",
            CarbonConfig.Category, CarbonConfig.AnalysisCategory)
        {
        }

        public override Guid ComponentGuid => new Guid("{7FF2E1CA-F1CB-4854-BFF9-9F58B8C451C0}");

        protected override System.Drawing.Bitmap Icon => Icons.EstimateBuilding;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(new CollectionParam());
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddTextParameter("Name", "N", "Name of collection", GH_ParamAccess.item);
            pManager.AddParameter(new ComponentParam(), "Components", "CMP", "List of components", GH_ParamAccess.list);
            pManager.AddNumberParameter("Calculations", "Calc", "List of calculation", GH_ParamAccess.list);
        }

        protected override void SolveInstance(IGH_DataAccess da)
        {
            // Input index 0 is the only input, registered as a CollectionParam. A missing or null
            // value stops the solve before any output is set.
            var collection = DataAccessHelper.Fetch<JalleZa.Api.Collection>(da, 0);

            if (collection == null) return;

            da.SetData("Name", collection.Name);

            // Items whose Component is null are dropped, so this list can be shorter than the item
            // list. Its positions need not line up with the Calculations output, which drops null
            // ids separately.
            var components = collection.CollectionItems.Select(ci => ci.Component).Where(c => c != null).ToList();
            da.SetDataList("Components", components);

            var calculations = collection.CollectionItems.Select(ci => ci.CalculationId).Where(c => c != null).ToList();
            da.SetDataList("Calculations", calculations);
        }
    }
}
