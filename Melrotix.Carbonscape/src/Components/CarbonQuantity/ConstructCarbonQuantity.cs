/*
 * Turns a component and its geometry into a carbon quantity. SolveInstance reads the component, a
 * quantity type, optional geometry, a multiplier and an optional shearing layer. The type chooses
 * whether Length, Area or Volume measures the geometry; in auto mode the component's unit string
 * chooses instead. Each of those sums per-item measures from the GetGeometry helpers, skipping
 * with a warning any item they return null for. The measured quantity is scaled by the multiplier
 * and stored in a Model.CarbonQuantity on the output, together with the component, geometry and
 * shearing layer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using JalleZa.Api;
using Grasshopper.Kernel;
using Melrotix.Carbonscape.Helper;
using Melrotix.Carbonscape.Model;
using Melrotix.Carbonscape.Param;

namespace Melrotix.Carbonscape.Components.CarbonQuantity
{
    public class ConstructCarbonQuantity : GH_Component
    {
        /// <summary>
        /// Preset choices offered by the ShearingLayer input: five top-level layers followed by
        /// fifteen "Layer::Part" entries. The list is handed to StringPresetParam when the inputs
        /// are registered.
        /// </summary>
        public List<string> ShearingLayers { get; set; } = new List<string>(20)
        {
            "Superstructure",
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
            "Services::PV Cells"
        };

        public ConstructCarbonQuantity() : base("Quantity by geometry", "Projects", "Quantity by geometry", CarbonConfig.Category, CarbonConfig.OnlineCategory)
        {
        }

        public override Guid ComponentGuid => new Guid("1F0423DF-FF8D-4437-A488-E9F82B31FFB5");

        protected override Bitmap Icon => Icons.EstimateBuilding;

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddParameter(new ComponentParam(), "Component", "CMP", "Component to assign", GH_ParamAccess.item);
            // Defaults to 0, so an unconnected Type input runs the auto mode.
            pManager.AddIntegerParameter("Type", "T", "Quantity type (0 = auto, based on component quantity, 1 = Length, 2 = Area, 3 = Volume, 4 = Manual (use multiplier)", GH_ParamAccess.item, 0);
            pManager.AddGeometryParameter("Geometry", "G", "The geometry of the component", GH_ParamAccess.list);
            pManager[2].Optional = true;
            pManager.AddNumberParameter("Multiplier", "M", "Multiply quantities with this", GH_ParamAccess.item, 1);
            pManager[3].Optional = true;
            pManager.AddParameter(new StringPresetParam(ShearingLayers), "ShearingLayer", "S", "Optional shearing layer", GH_ParamAccess.item);
            pManager[4].Optional = true;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new CarbonQuantityParam(), "Carbon Quantity", "CQ", "Carbon Quantity", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess da)
        {
            var comp = DataAccessHelper.Fetch<Component>(da, 0);
            if (comp == null)
                return;
            // Fetch<int> returns a plain int, so type is never null here. A value outside 0 to 4
            // matches no case, and Quantity keeps its value from construction before the
            // multiplier is applied.
            int? type = DataAccessHelper.Fetch<int>(da, 1);
            var geometry = DataAccessHelper.FetchList<Rhino.Geometry.GeometryBase>(da, 2);
            double multi = DataAccessHelper.Fetch<double>(da, "Multiplier", 3);
            string? shearingLayer = DataAccessHelper.Fetch<string>(da, 4);

            Model.CarbonQuantity quantity = new Model.CarbonQuantity
            {
                Component = comp,
                Geometry = geometry
            };
            
            // In auto mode the unit string picks the measure; any other unit gives 1 with a
            // warning.
            switch (type)
            {
                case 0:
                {
                    // Example: a component with unit "m2" and two surfaces of 3 and 4 square units
                    // gives Area = 7, and with M = 2 the output quantity is 14.
                    switch (comp.ComponentUnit)
                    {
                        // The match is exact and case-sensitive, so "M2" or "m²" fall to the
                        // default branch.
                        case "m":
                            quantity.Quantity = Length(geometry);
                            break;
                        case "m2":
                            quantity.Quantity = Area(geometry);
                            break;
                        case "m3":
                            quantity.Quantity = Volume(geometry);
                            break;
                        default:
                            quantity.Quantity = 1;
                            AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Could not auto detect unit for component");
                            break;
                    }
                }
                    break;
                case 1:
                    quantity.Quantity = Length(geometry);
                    break;
                case 2:
                    quantity.Quantity = Area(geometry);
                    break;
                case 3:
                    quantity.Quantity = Volume(geometry);
                    break;
                case 4:
                    // Manual mode: the multiplier below makes the quantity M.
                    quantity.Quantity = 1;
                    break;
            }
            // The multiplier applies in every mode. In manual mode the result is exactly M; in the
            // other modes M scales the measured total.
            quantity.Quantity *= multi;
            quantity.ShearingLayer = shearingLayer;
            da.SetData(0, quantity);
        }

        /// <summary>
        /// Sums the area of each item, and an empty list gives 0. Items with no area add nothing
        /// but raise one warning each, so a total of 0 with warnings means nothing could be
        /// measured.
        /// </summary>
        public double Area(IEnumerable<Rhino.Geometry.GeometryBase> geometry)
        {
            double totalArea = 0;

            foreach (var geo in geometry)
            {
                var area = GetGeometryArea(geo);
                if (area != null)
                    totalArea += (double)area;
                else
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Could not get area of geometry");
            }

            return totalArea;
        }

        /// <summary>
        /// Same pattern as Area: only items that GetGeometryVolume can measure contribute, and each
        /// other item adds a warning.
        /// </summary>
        public double Volume(IEnumerable<Rhino.Geometry.GeometryBase> geometry)
        {
            double totalVolume = 0;

            foreach (var geo in geometry)
            {
                var v = GetGeometryVolume(geo);
                if (v != null)
                    totalVolume += (double)v;
                else
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Could not get volume of geometry");
            }

            return totalVolume;
        }

        /// <summary>
        /// Same pattern again. Since only curves have a length here, surfaces or solids passed in
        /// length mode give 0 with one warning per item.
        /// </summary>
        public double Length(IEnumerable<Rhino.Geometry.GeometryBase> geometry)
        {
            double totalLength = 0;
            foreach (var geo in geometry)
            {
                var v = GetGeometryLength(geo);
                if (v != null)
                    totalLength += (double)v;
                else
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Could not get length of geometry");
            }

            return totalLength;
        }

        public double? GetGeometryLength(Rhino.Geometry.GeometryBase geometry)
        {
            // Only Curve instances are measured; every other geometry type returns null and is
            // reported by Length.
            if (geometry is Rhino.Geometry.Curve curve)
                return curve.GetLength();
            return null;
        }

        public double? GetGeometryArea(Rhino.Geometry.GeometryBase geometry)
        {
            try
            {
                // Breps are checked first and measured through a mesh made with minimal meshing
                // parameters, so their area is that of the mesh approximation rather than of the
                // exact surfaces.
                if (geometry is Rhino.Geometry.Brep brep)
                {
                    var mesh = Rhino.Geometry.Mesh.CreateFromBrep(brep, Rhino.Geometry.MeshingParameters.Minimal);
                    var mp = Rhino.Geometry.AreaMassProperties.Compute(mesh);
                    if (mp != null)
                        return mp.Area;
                }
                else if (geometry is Rhino.Geometry.Surface surface)
                {
                    // An Extrusion is a Surface in RhinoCommon, not a Brep, so for area it reaches
                    // this branch.
                    var mp = Rhino.Geometry.AreaMassProperties.Compute(surface);
                    if (mp != null)
                        return mp.Area;
                }
                else if (geometry is Rhino.Geometry.Mesh mesh)
                {
                    var mp = Rhino.Geometry.AreaMassProperties.Compute(mesh);
                    if (mp != null)
                        return mp.Area;
                }
            }
            catch (Exception)
            {
                // Any exception during meshing or measuring becomes null, which the caller reports
                // as a warning instead of failing the solve.
                return null;
            }

            return null;
        }

        public double? GetGeometryVolume(Rhino.Geometry.GeometryBase geometry)
        {
            // Breps and meshes are measured directly; other types fall through to null.
            if (geometry is Rhino.Geometry.Brep brep)
            {
                var mp = Rhino.Geometry.VolumeMassProperties.Compute(brep);
                if (mp != null)
                    return mp.Volume;
            }
            else if (geometry is Rhino.Geometry.Mesh mesh)
            {
                var mp = Rhino.Geometry.VolumeMassProperties.Compute(mesh);
                if (mp != null)
                    return mp.Volume;
            }
            else if (geometry is Rhino.Geometry.Extrusion extrusion)
            {
                // An extrusion is converted to a Brep first because the volume is computed on the
                // Brep; a failed conversion falls through to null.
                var extrusionBrep = extrusion.ToBrep();
                if (extrusionBrep != null)
                {
                    var mp = Rhino.Geometry.VolumeMassProperties.Compute(extrusionBrep);
                    if (mp != null)
                        return mp.Volume;
                }
            }

            return null;
        }
    }
}
