/*
 * Unpacks one Component item from the single input into twenty separate outputs: five plain
 * fields, thirteen ranges, then material category and unit. RegisterOutputParams fixes the output
 * order. SolveInstance writes values by a running index in that same order, so the two lists must
 * always be edited together. When the fetched input is null, the method returns before any output
 * is set.
 */
using System;
using Grasshopper.Kernel;
using Melrotix.Carbonscape.Helper;
using Melrotix.Carbonscape.Param;
using Component = JalleZa.Api.Component;

namespace Melrotix.Carbonscape.Components.Projects
{
    public class DeconstructComponent : GH_Component
    {
        /// <summary>
        /// The last two arguments place the node under the plugin category and the
        /// ConstructCategory subcategory taken from CarbonConfig.
        /// </summary>
        public DeconstructComponent() : base("Deconstruct Component", "Components", "Deconstruct component",
            CarbonConfig.Category, CarbonConfig.ConstructCategory)
        {
        }

        /// <summary>
        /// Saved definitions find this component type by this GUID, so changing it breaks the link
        /// from existing files.
        /// </summary>
        public override Guid ComponentGuid => new Guid("{C457D4CC-F6D2-4A52-9971-1AF2A2F5C211}");

        protected override System.Drawing.Bitmap Icon => Icons.DeconstructCarbonAssembly;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // This is the only input, so SolveInstance reads it at index 0.
            pManager.AddParameter(new ComponentParam());
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            // Outputs are numbered from 0 here up to 19 for Unit, and SolveInstance relies on
            // exactly this order.
            pManager.AddTextParameter("Name", "Name", "Name of the component", GH_ParamAccess.item);
            pManager.AddTextParameter("Folder", "Folder", "Folder of the component", GH_ParamAccess.item);
            pManager.AddIntegerParameter("Id", "ID", "ID of the component", GH_ParamAccess.item);
            pManager.AddTextParameter("Description", "Desc", "Description of the component", GH_ParamAccess.item);
            pManager.AddIntegerParameter("ProjectId", "ProjID", "Project ID associated with the component",
                GH_ParamAccess.item);
            // Each RangeParam output takes one range per solve because of item access. Weight
            // comes first, then the A to D groups for GWP, biogenic and Mki.
            pManager.AddParameter(new RangeParam(), "Weight Range", "WgtR", "The range for weight.",
                GH_ParamAccess.item);
            pManager.AddParameter(new RangeParam(), "GWP A Range", "CO2A", "The range for A value.",
                GH_ParamAccess.item);
            pManager.AddParameter(new RangeParam(), "GWP B Range", "CO2B", "The range for B value.",
                GH_ParamAccess.item);
            pManager.AddParameter(new RangeParam(), "GWP C Range", "CO2C", "The range for C value.",
                GH_ParamAccess.item);
            pManager.AddParameter(new RangeParam(), "GWF D Range", "CO2D", "The range for D value.",
                GH_ParamAccess.item);
            pManager.AddParameter(new RangeParam(), "Biogenic A Range", "BioA", "The range for biogenic A.",
                GH_ParamAccess.item);
            pManager.AddParameter(new RangeParam(), "Biogenic B Range", "BioB", "The range for biogenic B.",
                GH_ParamAccess.item);
            pManager.AddParameter(new RangeParam(), "Biogenic C Range", "BioC", "The range for biogenic C.",
                GH_ParamAccess.item);
            pManager.AddParameter(new RangeParam(), "Biogenic D Range", "BioD", "The range for biogenic D.",
                GH_ParamAccess.item);
            pManager.AddParameter(new RangeParam(), "Mki A Range", "MkiA", "The range for MKI A.", GH_ParamAccess.item);
            pManager.AddParameter(new RangeParam(), "Mki B Range", "MkiB", "The range for MKI B.", GH_ParamAccess.item);
            pManager.AddParameter(new RangeParam(), "Mki C Range", "MkiC", "The range for MKI C.", GH_ParamAccess.item);
            pManager.AddParameter(new RangeParam(), "Mki D Range", "MkiD", "The range for MKI D.", GH_ParamAccess.item);
            // With Unit below, this makes seven non-range outputs, for a total of twenty.
            pManager.AddTextParameter("MaterialCategory", "MatC", "The category of material", GH_ParamAccess.item);
            pManager.AddTextParameter("Unit", "Unit", "Functional unit of the component", GH_ParamAccess.item);
        }

        /// <summary>
        /// Makes exactly one SetData call per registered output, in registration order. A call
        /// added or removed here must match an output added or removed above, or every later value
        /// lands on the wrong output.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess da)
        {
            var component = da.Fetch<Component>(0);
            if (component == null) return;

            // Incrementing after each SetData sends the k-th property to output k. For example,
            // Name goes to 0, ProjectId to 4 and the weight range to 5.
            var parameterIndex = 0;
            da.SetData(parameterIndex++, component.Name);
            da.SetData(parameterIndex++, component.FolderPath);
            da.SetData(parameterIndex++, component.Id);
            da.SetData(parameterIndex++, component.Description);
            da.SetData(parameterIndex++, component.ProjectId);
            da.SetData(parameterIndex++, component.WeightRangeValue);
            da.SetData(parameterIndex++, component.ARangeValue);
            da.SetData(parameterIndex++, component.BRangeValue);
            da.SetData(parameterIndex++, component.CRangeValue);
            da.SetData(parameterIndex++, component.DRangeValue);
            // Outputs 10 to 13 are the biogenic ranges, and 14 to 17 below are the Mki ranges.
            da.SetData(parameterIndex++, component.BiogenicRangeA);
            da.SetData(parameterIndex++, component.BiogenicRangeB);
            da.SetData(parameterIndex++, component.BiogenicRangeC);
            da.SetData(parameterIndex++, component.BiogenicRangeD);
            da.SetData(parameterIndex++, component.MkiRangeA);
            da.SetData(parameterIndex++, component.MkiRangeB);
            da.SetData(parameterIndex++, component.MkiRangeC);
            da.SetData(parameterIndex++, component.MkiRangeD);
            da.SetData(parameterIndex++, component.MaterialCategory);
            // The last call, index 19, uses the index without incrementing because no output
            // follows.
            da.SetData(parameterIndex, component.ComponentUnit);
        }
    }
}
