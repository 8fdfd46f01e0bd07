/*
 * Unpacks a calculation object into text, project and list outputs. After the null check it
 * gathers the properties of every group in InventoryTemporary into one flat list. From that list
 * it writes three parallel lists: full keys, values and calculated values. Name, description and
 * project ID go to outputs 0 to 2 by index, so the order in RegisterOutputParams decides where
 * each value lands.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Grasshopper.Kernel;
using Melrotix.Carbonscape.Helper;

namespace Melrotix.Carbonscape.Components.Calculation
{
    public class DeconstructCalculation : GH_Component
    {
        public DeconstructCalculation() : base("Deconstruct Calculation", "Components", "Deconstruct component",
            CarbonConfig.Category, CarbonConfig.ConstructCategory)
        {
        }

        public override Guid ComponentGuid => new Guid("{D13A96CA-49A4-4438-B566-50FBBEED7CBA}");
        protected override Bitmap Icon => Icons.DeconstructCarbonBuilding;

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // The calculation parameter is added with its own name and access settings, and
            // SolveInstance reads it as index 0.
            pManager.AddParameter(new Param.CalculationParam());
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddTextParameter("Name", "Name", "Name of the component", GH_ParamAccess.item);
            pManager.AddTextParameter("Description", "Desc", "Description of the component", GH_ParamAccess.item);
            pManager.AddParameter(new Param.ProjectParam(), "ProjectId", "ProjID", "Project ID associated with the component", GH_ParamAccess.item);
            pManager.AddParameter(new Param.CarbonQuantityParam(), "CarbonQuantity", "Q",
                "Material + quantity + shearing layer", GH_ParamAccess.list);
            pManager.AddTextParameter("K", "Keys", "Dictionary keys", GH_ParamAccess.list);
            pManager.AddTextParameter("V", "Values", "Dictionary values", GH_ParamAccess.list);
            pManager.AddNumberParameter("C", "Calculated values", "Calculated values", GH_ParamAccess.list);
        }

        protected override void SolveInstance(IGH_DataAccess da)
        {
            var calculation = DataAccessHelper.Fetch<JalleZa.Api.Calculation>(da, 0);
            if (calculation == null)
                return;
            // Any null along the chain, such as no inventory or no groups, makes props null
            // instead of throwing. Groups are flattened in order, so properties of the first group
            // come first.
            var props = calculation?.InventoryTemporary?.Groups
                ?.SelectMany(g => g.Properties)
                ?.ToList();
                
            da.SetData(0, calculation.Name);
            da.SetData(1, calculation.Description);
            da.SetData(2, calculation.ProjectId);
            // All three lists are projected from the same props list in the same order, so index i
            // of Keys, Values and Calculated values describes the same property.
            da.SetDataList(4, props?.Select(p => p.FullKey)?.ToList());
            da.SetDataList(5, props?.Select(p => p.Value)?.ToList());
            da.SetDataList(6, props?.Select(p => p.CalculatedValue)?.ToList());
        }
    }
}
