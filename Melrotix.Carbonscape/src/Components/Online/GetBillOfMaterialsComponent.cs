/*
 * Fetches the bill of materials for one calculation from the online service and spreads its lines
 * over fourteen parallel list outputs. The solve does nothing until Enable is true. It then checks
 * the id and the API client, blocks on the asynchronous request, and builds id lookups for
 * projects and calculations so each line can be labelled with their names. Failures, including
 * those wrapped by blocking on the task, are reported as error messages instead of being thrown to
 * Grasshopper.
 */
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Melrotix.Carbonscape.Helper;
using Melrotix.Carbonscape.Param;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Melrotix.Carbonscape.Components.Online
{
    public class GetBillOfMaterialsComponent : GH_Component, IOnlineComponent
    {
        public GetBillOfMaterialsComponent()
          : base("Get bill of materials", "CalculationBom",
            "Get bill of materials",
            CarbonConfig.Category, CarbonConfig.OnlineCategory)
        {
        }

        public override Guid ComponentGuid => new Guid("{583AFF12-FD6D-41FA-9EF3-4A9A66EAAE39}");

        protected override System.Drawing.Bitmap Icon => Icons.EstimateBuilding;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddBooleanParameter("Enable", "E", "Update?", GH_ParamAccess.item, false);
            // The default of -1 means an unconnected id input fails the check in SolveInstance
            // with the required-id error.
            pManager.AddIntegerParameter("CalculationId", "Id", "Calculation id in CarbonScape, if set - an existing id is updated", GH_ParamAccess.item, -1);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddTextParameter("Project Name", "PN", "List of project names", GH_ParamAccess.list);
            pManager.AddTextParameter("Calculation Name", "CN", "List of calculation names", GH_ParamAccess.list);
            pManager.AddTextParameter("Gfa", "gfa", "List of gross floor area", GH_ParamAccess.list);
            pManager.AddTextParameter("Component Name", "C", "List of components", GH_ParamAccess.list);
            pManager.AddNumberParameter("Quantity", "Q", "List of quantities", GH_ParamAccess.list);
            pManager.AddNumberParameter("Weight", "W", "Weight (kg)", GH_ParamAccess.list);
            pManager.AddTextParameter("Unit", "U", "List of units", GH_ParamAccess.list);
            pManager.AddTextParameter("Material Category", "MC", "List of material categories", GH_ParamAccess.list);
            pManager.AddTextParameter("Main Group", "MG", "List of main groups", GH_ParamAccess.list);
            pManager.AddTextParameter("Sub Group", "SG", "List of sub groups", GH_ParamAccess.list);
            pManager.AddNumberParameter("CO2A", "CO2A", "List of CO2A values", GH_ParamAccess.list);
            pManager.AddNumberParameter("CO2B", "CO2B", "List of CO2B values", GH_ParamAccess.list);
            pManager.AddNumberParameter("CO2C", "CO2C", "List of CO2C values", GH_ParamAccess.list);
            pManager.AddNumberParameter("CO2D", "CO2D", "List of CO2D values", GH_ParamAccess.list);
        }

        protected override void SolveInstance(IGH_DataAccess da)
        {
            try
            {
                var enable = DataAccessHelper.Fetch<bool>(da, "Enable");
                var calculationId = DataAccessHelper.Fetch<int?>(da, "CalculationId");

                // With Enable false the outputs stay empty, so no request is sent while the switch
                // is off.
                if (!enable) return;

                if (calculationId == null || calculationId < 0)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "CalculationId is required");
                    return;
                }

                if (AuthConfig.Config.GetApiClient() == null)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Unable to connect to CarbonScape");
                    return;
                }

                // Reading .Result blocks the solve thread until the request finishes. A failure
                // inside the task arrives as an AggregateException, which the first catch handles.
                var bomResponse = AuthConfig.Config.GetApiClient().Bom_GetByCalculationAsync(calculationId.Value).Result;
                if (bomResponse.StatusCode != 200)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, $"Unable to fetch from CarbonScape: {bomResponse.Exception.Message}");
                    return;
                }

                // ToDictionary throws on a duplicate Id. The lookups below throw
                // KeyNotFoundException when a line names a project or calculation that is absent
                // from these lists. Both exceptions land in the general catch.
                var projects = bomResponse.Result.Projects.ToDictionary(c => c.Id);
                var calculations = bomResponse.Result.Calculations.ToDictionary(c => c.Id);

                var index = 0;
                // Each output projects the same CalculationLines sequence in the same order, so
                // entry i of every list describes line i. For three lines, all fourteen lists have
                // three entries.
                da.SetDataList(index++, bomResponse.Result.CalculationLines.Select(b => projects[b.ProjectId].Name));
                da.SetDataList(index++, bomResponse.Result.CalculationLines.Select(b => calculations[b.CalculationId].Name));
                da.SetDataList(index++, bomResponse.Result.CalculationLines.Select(b => b.Gfa));
                da.SetDataList(index++, bomResponse.Result.CalculationLines.Select(b => b.EpdComponentName));
                da.SetDataList(index++, bomResponse.Result.CalculationLines.Select(b => b.EpdQuantity));
                da.SetDataList(index++, bomResponse.Result.CalculationLines.Select(b => b.Weight));
                da.SetDataList(index++, bomResponse.Result.CalculationLines.Select(b => b.EpdComponentUnit));
                da.SetDataList(index++, bomResponse.Result.CalculationLines.Select(b => b.MaterialCategory));
                // The Main Group and Sub Group outputs are filled from the shearing-layer fields
                // of each line.
                da.SetDataList(index++, bomResponse.Result.CalculationLines.Select(b => b.MainShearingLayer));
                da.SetDataList(index++, bomResponse.Result.CalculationLines.Select(b => b.SubShearingLayer));
                da.SetDataList(index++, bomResponse.Result.CalculationLines.Select(b => b.CO2A));
                da.SetDataList(index++, bomResponse.Result.CalculationLines.Select(b => b.CO2B));
                da.SetDataList(index++, bomResponse.Result.CalculationLines.Select(b => b.CO2C));
                da.SetDataList(index++, bomResponse.Result.CalculationLines.Select(b => b.CO2D));
            }
            catch (AggregateException ex)
            {
                // Each inner exception becomes a separate error message, so several failures are
                // shown one by one instead of as a single wrapped message.
                foreach (var inner in ex.InnerExceptions) AddRuntimeMessage(GH_RuntimeMessageLevel.Error, inner.Message);
            }
            catch (Exception ex)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, ex.Message);
            }
        }

        /// <summary>
        /// Copies the items into a new ObservableCollection in enumeration order, enumerating the
        /// source once. An empty sequence gives an empty collection.
        /// </summary>
        public static ObservableCollection<T> ToObservableCollection<T>(IEnumerable<T> enumerable)
        {
            var coll = new ObservableCollection<T>();
            foreach (var item in enumerable)
            {
                coll.Add(item);
            }
            return coll;
        }
    }
}
