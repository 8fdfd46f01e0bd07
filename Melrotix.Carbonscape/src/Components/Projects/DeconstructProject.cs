/*
 * Splits the Project from the single input into its id, name and library flag. It also produces
 * three lists that wrap its components, collections and calculations in goo types, so the matching
 * params downstream can carry them. Output indexes are written as fixed numbers in SolveInstance
 * and must match the registration order. A null project leaves all outputs unset.
 */
using System;
using System.Drawing;
using System.Linq;
using JalleZa.Api;
using Grasshopper.Kernel;
using Melrotix.Carbonscape.Goo;
using Melrotix.Carbonscape.Helper;
using Melrotix.Carbonscape.Param;

namespace Melrotix.Carbonscape.Components.Projects
{
    public class DeconstructProject : GH_Component
    {
        public DeconstructProject() : base("Deconstruct Project", "Projects", "Deconstruct project",
            CarbonConfig.Category, CarbonConfig.OnlineCategory)
        {
        }

        public override Guid ComponentGuid => new Guid("{4CBF0783-A7CD-4F4B-B26B-1F92F30F17E5}");

        protected override System.Drawing.Bitmap Icon => Icons.EstimateBuilding;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // This is the only input, read at index 0 in SolveInstance.
            pManager.AddParameter(new ProjectParam());
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddIntegerParameter("Id", "ID", "The ID of the project", GH_ParamAccess.item);
            pManager.AddTextParameter("Name", "N", "The name of the project", GH_ParamAccess.item);
            pManager.AddBooleanParameter("IsLibrary", "IL", "If the project is a library", GH_ParamAccess.item);
            // List access lets one solve emit every component at once.
            pManager.AddParameter(new ComponentParam(), "Components", "CMP", "List of components", GH_ParamAccess.list);
            pManager.AddParameter(new CollectionParam(), "Collections", "COL", "List of collections",
                GH_ParamAccess.list);
            pManager.AddParameter(new CalculationParam(), "Calculations", "CAL", "List of calculations",
                GH_ParamAccess.list);
        }

        protected override void SolveInstance(IGH_DataAccess da)
        {
            // A null result ends the solve here, so nothing below runs without a project.
            var project = da.Fetch<Project>(0);
            if (project == null) return;
            
            da.SetData(0, project.Id);
            da.SetData(1, project.Name);
            da.SetData(2, project.IsLibrary);
            // Each element gets a new ComponentGoo with its Value set from that element, so
            // downstream params receive goo rather than raw API objects.
            da.SetDataList(3,
                project.Components.Select(c => new ComponentGoo() { Value = c }));
            // Collections is read with ?., so a null list is passed on as null instead of being
            // dereferenced here.
            da.SetDataList(4, 
                project.Collections?.Select(c => new CollectionGoo() { Value = c }));
            da.SetDataList(5, 
                project.Calculations.Select(c => new CalculationGoo() { Value = c }));
        }
    }
}
