/*
 * Pushes named inventory values to an existing calculation through the JalleZa API client. Input 0
 * is the required integer calculation id. Every later input is an optional text parameter whose
 * nickname is sent as the inventory key, and users can add more of these inputs through the
 * variable-parameter interface. SolveInstance needs a signed-in token from AuthConfig, builds an
 * authorised client, collects the values that are set, and waits synchronously for the update. The
 * component has no outputs.
 */
using System;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.ExceptionServices;
using JalleZa.Api;
using Melrotix.Carbonscape.Helper;

namespace Melrotix.Carbonscape.Components.Carbon
{
    public class UpdateInventoryComponent : GH_Component, IGH_VariableParameterComponent
    {
        public UpdateInventoryComponent() : base("Update Inventory", "Update building inventory", "Update building inventory", CarbonConfig.Category, CarbonConfig.AnalysisCategory) { }

        public override Guid ComponentGuid => new Guid("{0A15B47C-CA5C-4564-A002-8E4F19382DD1}");
        protected override Bitmap Icon => Icons.EstimateBuilding;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // The only required input; it is fetched by index 0, so it must stay first.
            pManager.AddIntegerParameter("Calculation Id", "ID", "Building volume in m3", GH_ParamAccess.item);
            
            // The nickname, not the display name, becomes the dictionary key, e.g.
            // "building.volume".
            pManager.AddTextParameter("Volume", "building.volume", "Building volume in m3", GH_ParamAccess.item);
            pManager.AddTextParameter("GFA", "building.gfa", "Building Floor Area in m2 calculate by dividing the volume by floorheight", GH_ParamAccess.item);
            pManager.AddTextParameter("Height", "building.height", "Building Height in m calculated by taking the height of the boundingbox", GH_ParamAccess.item);
            pManager.AddTextParameter("Footprint", "building.footprint", "Building Footprint in m2 calculated by projecting the entire building on the ground", GH_ParamAccess.item);
            pManager.AddTextParameter("Interior Walls", "interior.wall_area", "Interior wall area in m2", GH_ParamAccess.item);
            pManager.AddTextParameter("Facade", "facade.area", "Facade area in m2 (facade angle is max 45 degrees)", GH_ParamAccess.item);
            pManager.AddTextParameter("Soffits", "floor.soffit_area", "Exterior ceiling area in m2", GH_ParamAccess.item);
            pManager.AddTextParameter("Roof", "floor.roof_area", "Roof area in m2", GH_ParamAccess.item);
            pManager.AddTextParameter("Structural Columns", "structure.column_length", "Structure total column length in m based on a square grid structure", GH_ParamAccess.item);
            pManager.AddTextParameter("Structural Beams", "structure.beam_length", "Structure total beam length in m based on a square grid structure", GH_ParamAccess.item);
            pManager.AddTextParameter("Foundation Columns", "foundation.pile_length", "Foundation total column length in m based on building height and square grid", GH_ParamAccess.item);
            pManager.AddTextParameter("Foundation Beams", "foundation.beam_length", "Foundation total beam length in m based on a square grid", GH_ParamAccess.item);
            pManager.AddTextParameter("Core", "structure.core_length", "Core total length in m based on building height and footprint area", GH_ParamAccess.item);
            
            // Starts at 1 so that only the calculation id stays required.
            for (var i = 1; i < pManager.ParamCount; i++) pManager[i].Optional = true;
            
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // The null-conditional also stops the solve when there is no TokenResult at all.
            if (AuthConfig.Config.TokenResult?.AccessToken == null)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Not signed into octacore");
                return;
            }

            // Fetches by index because added inputs have user-chosen names.
            var id = DataAccessHelper.Fetch<int>(DA, 0);
            
            // A new client and HttpClient are built on every solve, pointed at the configured
            // server.
            var api = new ApiClient() { BaseUrl = AuthConfig.Config.Server };
            api.HttpClient = new HttpClient() { BaseAddress = new Uri(AuthConfig.Config.Server) };
            api.Token = AuthConfig.Config.TokenResult.AccessToken;
            api.HttpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", AuthConfig.Config.TokenResult.TokenResponse.AccessToken);
            
            var pairs = new Dictionary<string, string>();
            
            // Kept in step with Skip(1), so the index starts at 1 to match the first text input.
            var index = 1;
            foreach (var param in Params.Input.Skip(1))
            {
                var value = DataAccessHelper.Fetch<string>(DA, index++);
                // Inputs with no value are skipped, so no entry is sent for them.
                if (value == null) continue;
                // If two inputs share a nickname, the later one wins.
                pairs[param.NickName] = value;
            }

            // Blocks the solve until the request finishes; no catch is present, so failures
            // surface as component errors.
            api.Calculation_UpdateInventoryDictionaryAsync(id, pairs).GetAwaiter().GetResult();
        }

        public bool CanInsertParameter(GH_ParameterSide side, int index)
        {
            // Index > 1 keeps the id at 0 and the first text input at 1 in place; new inputs go
            // only after them.
            return side == GH_ParameterSide.Input && index > 1;
        }

        public bool CanRemoveParameter(GH_ParameterSide side, int index)
        {
            // The id and the Volume input cannot be removed.
            return side == GH_ParameterSide.Input && index > 1;
        }

        public IGH_Param CreateParameter(GH_ParameterSide side, int index)
        {
            // New inputs start with a placeholder nickname that the user renames to the inventory
            // key.
            return new Param_String() { NickName = "group.variable_name", Optional = true};
        }

        public bool DestroyParameter(GH_ParameterSide side, int index)
        {
            // Removal is gated by CanRemoveParameter, so this only confirms the input side.
            return side == GH_ParameterSide.Input;
        }

        /// <summary>
        /// Nothing to sync, because nicknames are read fresh on each solve.
        /// </summary>
        public void VariableParameterMaintenance()
        {
        }
    }
}
