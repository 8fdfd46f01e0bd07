/*
 * Creates or updates a CarbonScape calculation from carbon quantities and free key/value
 * properties. SolveInstance reads its inputs and does nothing unless Enable is true, and it needs
 * either an existing calculation or a project. Each carbon quantity becomes a component request,
 * and an optional GFA plus the Keys/Values lists merge into one property dictionary. The request
 * is sent through AuthConfig's API client with a blocking wait, and the returned calculation is
 * wrapped as goo. Any exception, including the AggregateException that `.Result` produces, is
 * reported as a runtime error instead of escaping. ToObservableCollection adapts LINQ results to
 * the collection type the request expects.
 */
using Grasshopper.Kernel;
using Melrotix.Carbonscape.Goo;
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing;
using System.Linq;
using JalleZa.Api;
using Melrotix.Carbonscape.Helper;
using Melrotix.Carbonscape.Model;
using Calculation = JalleZa.Api.Calculation;
using System.Globalization;
using System.Collections.ObjectModel;

namespace Melrotix.Carbonscape.Components.Online
{
    public class SendCalculationComponent : GH_Component, IOnlineComponent
    {
        public SendCalculationComponent() : base("Send Calculation", "Projects", "Send calculation to carbonscape", CarbonConfig.Category, CarbonConfig.OnlineCategory) { }

        public override Guid ComponentGuid => new Guid("{49ABE2DA-C2CF-4E3B-B5A4-1AB7EA00B75E}");
        protected override Bitmap Icon => Icons.EstimateBuilding;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Defaults to false, so nothing is sent until the user switches it on.
            pManager.AddBooleanParameter("Enable", "E", "Update?", GH_ParamAccess.item, false);
            pManager.AddTextParameter("Name", "N", "Name to update in CarbonScape", GH_ParamAccess.item, "");
            pManager.AddParameter(new Param.CalculationParam(), "Calculation", "C", "Calculation id in CarbonScape, if set - an existing id is updated",
                GH_ParamAccess.item).Optional = true;
            pManager.AddParameter(new Param.ProjectParam(), "Project", "Id", "Project id in CarbonScape, required if id is set",
                GH_ParamAccess.item).Optional = true;
            
            pManager.AddParameter(new Param.CarbonQuantityParam(), "Carbon Quantities", "CQ", "Carbon quantities to send",
                GH_ParamAccess.list).Optional = true;
            
            // An empty default lets GFA stay unset, in which case no building.gfa property is
            // added.
            pManager.AddNumberParameter("GFA", "GFA", "Optional Gross floor area (m2)", GH_ParamAccess.item, Array.Empty<double>()).Optional = true;
            
            pManager.AddTextParameter("Keys", "Keys", "Property keys", GH_ParamAccess.list, Array.Empty<string>()).Optional = true;
            pManager.AddTextParameter("Values", "Values", "Property values (or expressions)", GH_ParamAccess.list, Array.Empty<string>()).Optional = true;
            pManager.AddBooleanParameter("Clear", "C", "Clear all existing components", GH_ParamAccess.item, false);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new Param.CalculationParam(), "Calculation", "Id", "CalculationId of updated or created calculation", GH_ParamAccess.item);
            pManager.AddTextParameter("URL", "URL", "Url of updated or created calculation", GH_ParamAccess.item);
        }
        protected override void SolveInstance(IGH_DataAccess da)
        {
            try
            {
                var quantities = DataAccessHelper.FetchList<Model.CarbonQuantity>(da, "Carbon Quantities");
                var enable = DataAccessHelper.Fetch<bool>(da, "Enable");
                var calculation = DataAccessHelper.Fetch<JalleZa.Api.Calculation>(da, "Calculation");
                var project = DataAccessHelper.Fetch<Project>(da, "Project");
                var name = DataAccessHelper.Fetch<string>(da, "Name");

                // Inputs are read first, but the request is only built and sent when enabled.
                if (!enable) return;

                // Either is enough: the calculation id and the project id are both passed to the
                // request, and either may be null.
                if (calculation == null && project == null)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Calculation or Project is required");
                    return;
                }

                // A null client means no connection is configured, so the solve stops before any
                // request.
                if (AuthConfig.Config.GetApiClient() == null)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Unable to connect to CarbonScape");
                    return;
                }

                var client = AuthConfig.Config.GetApiClient();

                var cqs = new ObservableCollection<CalculationComponentRequest>();
                // Reads cq.Component.Id, so a quantity without a component throws and is reported
                // by the catch below.
                foreach (var cq in quantities)
                {
                    cqs.Add(new CalculationComponentRequest
                    {
                        ComponentId = cq.Component.Id,
                        Quantity = cq.Quantity,
                        Expression = cq.Expression,
                        GroupName = cq.ShearingLayer
                    });
                }

                var pairs = new Dictionary<string, string>();

                var gfa = DataAccessHelper.Fetch<double?>(da, "GFA");
                // Invariant culture keeps the decimal point a '.' in every locale, e.g. 1234.5
                // becomes "1234.5".
                if (gfa != null) pairs["building.gfa"] = gfa?.ToString(CultureInfo.InvariantCulture);
                
                var keys = DataAccessHelper.FetchList<string>(da, "Keys");
                var values = DataAccessHelper.FetchList<string>(da, "Values");
                
        
                // Without this check, Zip would silently drop the extra keys or values.
                if (keys.Count != values.Count)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Keys and values were not the same size");
                    return;
                }
                foreach (var pair in keys.Zip(values, (key, value) => new KeyValuePair<string, string>(key, value)))
                {
                    // The indexer overwrites, so a duplicate key keeps its last value, and a
                    // "building.gfa" key here replaces the GFA input.
                    pairs[pair.Key] = pair.Value;
                }
                
                var request = new CalculationCreateOrUpdateRequest()
                {
                    Name = name,
                    CalculationId = calculation?.Id,
                    ProjectId = project?.Id,
                    CarbonQuantities = cqs,
                    Props = ToObservableCollection( pairs.Select(a => new InventoryProperty
                    {
                        FullKey = a.Key,
                        Value = a.Value,
                    })),
                };
                
                if(name != null) request.Name = name;
                
                // .Result blocks the solve; failures arrive wrapped in an AggregateException.
                var result = client.Calculation_CreateOrUpdateCalculationAsync(request).Result;
                
                // Any status other than 200 is an error, and the message comes from
                // result.Exception.
                if (result.StatusCode != 200)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Failed to update result:" + result.Exception.Message);
                    return;
                }
                
                // Wrapped in CalculationGoo so the value can flow into other CalculationParam
                // inputs, such as this component's own Calculation input.
                da.SetData("Calculation", new CalculationGoo { Value = result.Result});
            }
            catch (AggregateException exs)
            {
                // Reports one message per inner exception rather than the outer wrapper's text.
                foreach (var ex in exs.InnerExceptions)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, ex.Message);
                }
            }
            catch (Exception ex)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, ex.Message);
            }
        }
        
        /// <summary>
        /// Copies the items in enumeration order, which also runs a lazy LINQ query once.
        /// </summary>
        public static ObservableCollection<T> ToObservableCollection<T>(IEnumerable<T> enumerable)
        {
            var col = new ObservableCollection<T>();
            foreach (var cur in enumerable)
            {
                col.Add(cur);
            }
            return col;
        }
    }
}
