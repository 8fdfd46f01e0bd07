/*
 * Lists projects from the online service that match the name, library and active filters, then
 * fills each one with its calculations, collections and components. The full project list is
 * fetched once with a blocking call and filtered locally. One background task per remaining
 * project then loads its project set and writes the results onto that project object. The solve
 * waits for all tasks before setting the single output, so a project is never output half-filled.
 */
using Grasshopper.Kernel;
using Melrotix.Carbonscape.Helper;
using Melrotix.Carbonscape.Param;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http.Headers;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Melrotix.Carbonscape.Components.Online
{
    public class OnlineProjectsComponent : GH_Component, IOnlineComponent
    {
        public OnlineProjectsComponent()
          : base("Online Projects", "Projects",
            "Find all projects from CarbonScape",
            CarbonConfig.Category, CarbonConfig.OnlineCategory)
        {
        }

        public override Guid ComponentGuid => new Guid("5E5CC1F6-F31A-4174-ADEE-4907C848A47F");

        protected override System.Drawing.Bitmap Icon => Icons.EstimateBuilding;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddTextParameter("Name", "N", "Filter by name (optional)", GH_ParamAccess.item, "");
            // With the defaults, only library projects that are not archived pass the filters
            // below.
            pManager.AddBooleanParameter("Library", "L", "Filter by library (optional)", GH_ParamAccess.item, true);
            pManager.AddBooleanParameter("Active", "A", "Filter by active (optional)", GH_ParamAccess.item, true);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new ProjectParam(), "Projects", "P", "List of projects", GH_ParamAccess.list);
        }

        protected override void SolveInstance(IGH_DataAccess da)
        {
            try
            {
                var name = DataAccessHelper.Fetch<string>(da, "Name");
                var library = DataAccessHelper.Fetch<bool>(da, "Library");
                var active = DataAccessHelper.Fetch<bool>(da, "Active");

                // Either condition alone stops the solve with the same error, before any request
                // is made.
                if (!AuthConfig.Config.IsAuthenticated || AuthConfig.Config.GetApiClient() == null)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Unable to connect to CarbonScape");
                    return;
                }

                // This instance is captured by every project task below, so all per-project
                // requests share one client.
                var client = AuthConfig.Config.GetApiClient();
                var projectResponse = AuthConfig.Config.GetApiClient()?.Project_GetAllAsync().Result;
                if (projectResponse == null)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Could not retrieve projects");
                    return;
                }

                // Name matching is a case-sensitive substring test and an empty name keeps every
                // project; Library must equal IsLibrary exactly, so false keeps only non-library
                // projects, and Active false keeps only archived ones.
                var projects = projectResponse.Result
                    .Where(p => string.IsNullOrEmpty(name) || p.Name.Contains(name))
                    .Where(p => library == p.IsLibrary)
                    .Where(p => active != p.IsArchived)
                    .ToList(); // We filter on the client side as the API is too limited


                var projectTasks = new List<Task>();
                foreach (var project in projects)
                {
                    // Each task writes only to its own project object, so the tasks share no
                    // mutable state apart from the captured client.
                    var projectTask = Task.Run(async () =>
                    {
                        var projectSetResponse = (await client.Project_GetProjectSetAsync(project.Id)).Result;

                        // LinkEntities runs before the lists are copied, so the calculations,
                        // collections and components handed to the project already carry their
                        // links.
                        projectSetResponse.LinkEntities(); // Cascade any links
                        project.Calculations = projectSetResponse.Project.Calculations;
                        project.Collections = projectSetResponse.Project.Collections;
                        project.Components = projectSetResponse.Components;
                    });

                    projectTasks.Add(projectTask);
                }
                // Blocks until every task has finished. If any task faults, WaitAll throws an
                // AggregateException whose inner messages are reported below, and no output is
                // set.
                Task.WaitAll(projectTasks.ToArray());

                da.SetDataList(0, projects);
            }
            catch (AggregateException ex)
            {
                foreach (var inner in ex.InnerExceptions) AddRuntimeMessage(GH_RuntimeMessageLevel.Error, inner.Message);
            }
            catch (Exception ex)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, ex.Message);
            }
        }

        /// <summary>
        /// Sends a GET with a JSON Accept header and a bearer token on a new HttpClient, which is
        /// disposed at the end of the call. EnsureSuccessStatusCode throws HttpRequestException for
        /// a non-success status; otherwise the body is returned as a string.
        /// </summary>
        private static async Task<string> GetJsonWithBearerToken(string url, string token)
        {
            using var client = new HttpClient();
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);

            var response = await client.GetAsync(url);
            response.EnsureSuccessStatusCode();

            return await response.Content.ReadAsStringAsync();
        }
    }
}
