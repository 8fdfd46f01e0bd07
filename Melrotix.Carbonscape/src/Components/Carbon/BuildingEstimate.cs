/*
 * Estimates rough building element quantities from one or more closed Breps using rule-of-thumb
 * ratios. SolveInstance first rejects null or open Breps, then reads floor height, interior wall
 * factor, grid spacing, foundation factor and core radius. Volume and floor area come from the
 * solids, height from their combined bounding box, and footprint from projected mesh outlines. The
 * structure, foundation and core estimates are then derived from footprint, height and grid size.
 * The calculation methods share no fields, and the thirteen results are written to outputs by
 * parameter name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Grasshopper.Kernel;
using Melrotix.Carbonscape.Helper;
using Rhino.Geometry;

namespace Melrotix.Carbonscape.Components.Carbon
{
    public class BuildingEstimate : GH_Component
    {
        /// <summary>
        /// Each implementation of GH_Component must provide a public 
        /// constructor without any arguments.
        /// Category represents the Tab in which the component will appear, 
        /// Subcategory the panel. If you use non-existing tab or panel names, 
        /// new tabs/panels will automatically be created.
        /// </summary>
        public BuildingEstimate()
          : base("Estimate Building Elements", "EstBldg",
              "Estimate element quantities in a solid shape based on ball park figures.",
              CarbonConfig.Category, CarbonConfig.AnalysisCategory)
        {
        }

        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid => new Guid("{E53AAE38-A657-49EC-A036-465AC991B54D}");

        protected override Bitmap Icon => Icons.EstimateBuilding;

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // List access lets several masses be treated as one building: volumes and skin areas
            // are summed, and height and footprint span all of them.
            pManager.AddBrepParameter("Brep", "B", "Brep to calculate", GH_ParamAccess.list);
            // Divisor for both floor area and floor count, so a value of zero gives infinite
            // results downstream.
            pManager.AddNumberParameter("Floorheight", "F", "Floorheight in m", GH_ParamAccess.item, 3.2);
            pManager.AddNumberParameter("Interior Wall Factor", "Ir", "Interior wall factor as a ratio to total GFA (resi low: 0.4, avg :0.8, high: 1.2, office low: 0.2, avg:0.3, high: 0.6)", GH_ParamAccess.item, 0.8);
            // Grid X and Grid Y set the bay size in metres for both the structure grid and the
            // foundation grid.
            pManager.AddNumberParameter("Grid X", "X", "Grid size in X", GH_ParamAccess.item, 8.1);
            pManager.AddNumberParameter("Grid Y", "Y", "Grid size in Y", GH_ParamAccess.item, 8.1);
            // Multiplies foundation column count by building height, so it works as pile depth per
            // metre of height.
            pManager.AddNumberParameter("Foundation Factor", "Fr", "Foundation factor as a ratio to total structure length (low: 1, avg: 2, high: 4)", GH_ParamAccess.item, 2.0);
            // Each core is taken to serve a circle of this radius; see CalculateCore.
            pManager.AddNumberParameter("Core Radius", "Cr", "Core service radius in m", GH_ParamAccess.item, 22.5);
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddNumberParameter("Volume", "V", "Building volume in m3", GH_ParamAccess.item);
            pManager.AddNumberParameter("GFA", "A", "Building Floor Area in m2 calculate by dividing the volume by floorheight", GH_ParamAccess.item);
            pManager.AddNumberParameter("Height", "H", "Building Height in m calculated by taking the height of the boundingbox", GH_ParamAccess.item);
            pManager.AddNumberParameter("Footprint", "Fp", "Building Footprint in m2 calculated by projecting the entire building on the ground", GH_ParamAccess.item);
            pManager.AddNumberParameter("Interior Walls", "I", "Interior wall area in m2", GH_ParamAccess.item);
            pManager.AddNumberParameter("Facade", "F", "Facade area in m2 (facade angle is max 45 degrees)", GH_ParamAccess.item);
            pManager.AddNumberParameter("Soffits", "S", "Exterior ceiling area in m2", GH_ParamAccess.item);
            pManager.AddNumberParameter("Roof", "R", "Roof area in m2", GH_ParamAccess.item);
            pManager.AddNumberParameter("Structural Columns", "Sc", "Structure total column length in m based on a square grid structure", GH_ParamAccess.item);
            pManager.AddNumberParameter("Structural Beams", "Sb", "Structure total beam length in m based on a square grid structure", GH_ParamAccess.item);
            pManager.AddNumberParameter("Foundation Columns", "Fc", "Foundation total column length in m based on building height and square grid", GH_ParamAccess.item);
            pManager.AddNumberParameter("Foundation Beams", "Fb", "Foundation total beam length in m based on a square grid", GH_ParamAccess.item);
            pManager.AddNumberParameter("Core", "C", "Core total length in m based on building height and footprint area", GH_ParamAccess.item);
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">The DA object can be used to retrieve data from input parameters and 
        /// to store data in output parameters.</param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            //fetch inputs
            var breps = DataAccessHelper.FetchList<Brep>(DA, "Brep");
            // Null entries must be caught before the IsSolid check, which would throw on a null
            // Brep.
            if (breps.Any(el => el == null))
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "One or more breps are null!");
                return;
            }
            // Volume and the face classification assume closed solids, so open Breps stop the
            // solve before any output is set.
            if (breps.Any(el => !el.IsSolid))
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "One or more breps are open, please ensure breps are closed!");
                return;
            }
            
            // Fetches by parameter name, so these strings must match the names registered in
            // RegisterInputParams exactly.
            var floorheight = DataAccessHelper.Fetch<double>(DA,"Floorheight");
            var interiorWallFactor = DataAccessHelper.Fetch<double>(DA, "Interior Wall Factor");
            
            var gridX = DataAccessHelper.Fetch<double>(DA, "Grid X");
            var gridY = DataAccessHelper.Fetch<double>(DA, "Grid Y");
            
            var foundationFactor = DataAccessHelper.Fetch<double>(DA, "Foundation Factor");
            var coreRadius = DataAccessHelper.Fetch<double>(DA, "Core Radius");


            //attempt calculation
            var volume = CalculateVolume(breps);
            // Example: 3200 m3 at a 3.2 m floor height gives 1000 m2 of GFA.
            var gfa = CalculateGFA(volume, floorheight);
            var height = CalculateHeight(breps);
            var footprint = CalculateFootprint(breps);
            var interiorWalls = CalculateInteriorWalls(gfa, interiorWallFactor);
            var skinArea = CalculateSkinArea(breps, out var roofArea, out var soffitArea, out var facadeArea);
            // Needs the footprint, height and volume computed above, so the order of these calls
            // matters.
            var structure = CalculateStructure(footprint, height, floorheight, volume, gridX, gridY, out var structureColumnLength, out var structureBeamLength);
            var foundation = CalculateFoundation(footprint, height, gridX, gridY, foundationFactor, out var foundationColumnLength, out var foundationBeamLength);
            var core = CalculateCore(footprint ,height, coreRadius);
            
            //set results
            DA.SetData("Volume", volume);
            // Output names must match RegisterOutputParams.
            DA.SetData("GFA", gfa);
            DA.SetData("Height", height);
            DA.SetData("Footprint", footprint);
            DA.SetData("Interior Walls", interiorWalls);
            DA.SetData("Facade", facadeArea);
            DA.SetData("Soffits", soffitArea);
            DA.SetData("Roof", roofArea);
            DA.SetData("Structural Columns", structureColumnLength);
            DA.SetData("Structural Beams", structureBeamLength);
            DA.SetData("Foundation Columns", foundationColumnLength);
            DA.SetData("Foundation Beams", foundationBeamLength);
            DA.SetData("Core", core);
        }
        
        public double CalculateVolume(List<Brep> breps)
        {
            // Plain sum of each Brep's volume, so overlapping masses are counted twice.
            var volume = 0.0;
            foreach (var brep in breps)
            {
                volume += brep.GetVolume();
            }
            
            return volume;
        }
        
        public double CalculateGFA(double volume, double floorheight)
        {
            return volume / floorheight;
        }

        public double CalculateHeight(List<Brep> breps)
        {
            // Starts empty so the first union simply takes the first Brep's box.
            var bBox = BoundingBox.Empty;
            foreach (var brep in breps)
            {
                bBox = BoundingBox.Union(bBox, brep.GetBoundingBox(true));
            }
            // Height runs from the lowest to the highest point of all Breps, so a gap between
            // stacked masses counts as height.
            return bBox.Max.Z - bBox.Min.Z;
        }

        public double CalculateFootprint(List<Brep> breps)
        {
            var curves = new List<Curve>();
            foreach (var brep in breps)
            {
                // Each Brep is meshed, and the mesh silhouettes seen along the world Z axis give
                // the footprint outlines.
                var meshes = Mesh.CreateFromBrep(brep, MeshingParameters.QualityRenderMesh);
                foreach (var mesh in meshes)
                {
                    var polylines = mesh.GetOutlines(Plane.WorldXY);
                    if (polylines == null)
                    {
                        // Failed outlines are skipped with a warning, so the footprint can come
                        // out smaller than the real one.
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Could not compute footprint of all massess correctly, check if footprint makes sense");
                        continue;
                    }
                    curves.AddRange(polylines.Select(c => c.ToPolylineCurve()));
                }
            }

            foreach (var curve in curves)
            {
                // Flattens every outline to Z = 0 so the boolean region step works in a single
                // plane.
                curve.Transform(Transform.PlanarProjection(Plane.WorldXY));    
            }

            // Combining regions merges overlapping outlines, so area shared by several masses or
            // meshes is counted only once; 0.1 is the tolerance.
            var curvesOut = Curve.CreateBooleanRegions(curves, Plane.WorldXY, true, 0.1);

            var areaOut = 0.0;
            for (var i = 0; i < curvesOut.PlanarCurveCount; i++)
            {
                // Regions whose area cannot be computed are skipped rather than failing the solve.
                var area = AreaMassProperties.Compute(curvesOut.PlanarCurve(i))?.Area;
                if (area != null) areaOut += area.Value;
            }
            
            return areaOut;
        }
        
        public double CalculateInteriorWalls(double area, double ratio)
        {
            return area * ratio;
        }

        public double CalculateSkinArea(List<Brep> breps, out double roofArea, out double soffitArea, out double facadeArea)
        {
            roofArea = 0;
            soffitArea = 0;
            facadeArea = 0;
            
            foreach (var brep in breps)
            {
                foreach (var face in brep.Faces)
                {
                    // Measures each face on its own by duplicating it as a single-face Brep; faces
                    // whose area cannot be computed are skipped.
                    var area = AreaMassProperties.Compute(face.DuplicateFace(false))?.Area;
                    if (area == null) continue;
                    // The face is classified by its normal at the middle of its parameter domain,
                    // so a curved face counts entirely as one type.
                    var normal = face.NormalAt(face.Domain(0).Mid, face.Domain(1).Mid);

                    // For a unit normal, Z below -0.5 means the face points within 60 degrees of
                    // straight down. Example: a vertical wall with normal (1,0,0) has Z = 0 and
                    // counts as facade; a 45 degree roof slope has Z of about 0.71 and counts as
                    // roof.
                    if (normal.Z < -0.5)
                    {
                        soffitArea += area.Value;
                    }
                    else if (normal.Z > 0.5)
                    {
                        roofArea += area.Value;
                    }
                    else
                    {
                        facadeArea += area.Value;
                    }
                }
            }

            return roofArea + soffitArea + facadeArea;
        }

        /// <summary>
        /// Rounds the bay counts up along each side, rearranges the bays into a near-square grid,
        /// and returns its number of intersections. Example: 20 by 16 m with 8.1 m bays gives 3 × 2
        /// = 6 bays, then a 3 × 2 grid, which returns 4 × 3 = 12.
        /// </summary>
        public double GridLength2D(double width, double length, double x, double y)
        {
            var bays = Math.Ceiling(width / x) * Math.Ceiling(length/ y);
            var xi = Math.Ceiling(Math.Sqrt(bays));
            var yi = Math.Ceiling(bays / xi);

            return (xi + 1) * (yi + 1);
        }

        public double CalculateStructure(double footprint, double height, double floorheight, double volume, double x, double y, out double columnLength, out double beamLength)
        {
            // Bay count comes from the footprint area alone, rounded up. Example: 1000 m2 / (8.1 ×
            // 8.1 = 65.61) = 15.2, which rounds up to 16 bays.
            var bays = Math.Ceiling(footprint / (x * y));
            var floors = Math.Ceiling(height / floorheight);

            // Lays the bays out as a near-square grid: 16 bays give 4 × 4.
            var gridOneSide = Math.Ceiling(Math.Sqrt(bays));
            var gridOtherSide = Math.Ceiling(bays / gridOneSide);
            // Ratio of the real volume to a prism of footprint × height: 1 for an extrusion, below
            // 1 for setbacks. A zero footprint or height makes it divide by zero.
            var modelFactor = volume / (footprint * height);
            
            // Grid intersections: a 4 × 4 grid has 25 columns.
            var columnCount = (gridOneSide + 1) * (gridOtherSide + 1);

            // Example: 25 columns × 3.2 m × 10 floors (32 m height) × factor 1 gives 800 m.
            columnLength = columnCount * floorheight * floors * modelFactor;

            // Each grid line carries one beam per bay: a 4 × 4 grid has 4 × 5 = 20 beams in each
            // direction.
            var xBeams = gridOneSide * (gridOtherSide+1);
            var yBeams = gridOtherSide * (gridOneSide+1);

            // Example: (20 × 8.1 + 20 × 8.1) × 10 floors × 1 gives 3240 m.
            beamLength = (xBeams*x + yBeams*y) * floors * modelFactor;

            return beamLength + columnLength;
        }
        
        public double CalculateFoundation(double footprint, double height, double x, double y, double ratio, out double columnLength, out double beamLength)
        {
            // Uses the same footprint-based grid as CalculateStructure, but for one level with no
            // floor count or volume factor.
            var bays = Math.Ceiling(footprint / (x * y));

            var gridOneSide = Math.Ceiling(Math.Sqrt(bays));
            var gridOtherSide = Math.Ceiling(bays / gridOneSide);
            
            var columnCount = (gridOneSide + 1) * (gridOtherSide + 1);

            // Example: 25 columns × 32 m × factor 2 gives 1600 m of foundation columns.
            columnLength = columnCount * height * ratio;

            var xBeams = gridOneSide * (gridOtherSide + 1);
            var yBeams = gridOtherSide * (gridOneSide + 1);

            // Single layer of grade beams: for the 4 × 4 grid, 40 × 8.1 gives 324 m.
            beamLength = (xBeams*x + yBeams*y);

            return beamLength + columnLength;
        }

        /// <summary>
        /// Example: a radius of 22.5 m serves about 1590 m2. A 1000 m2 footprint rounds 0.63 to 1
        /// core, and 4000 m2 rounds 2.52 to 3 cores; the core length is count × height. Math.Round
        /// rounds halves to even, so 2.5 gives 2.
        /// </summary>
        public double CalculateCore(double footprint, double height, double radius)
        {
            //calculate area
            var area = Math.PI * radius * radius;
            //count max amount of cores that fit - minimum 1 
            //(below it is not an accurate method - but again if interfloor coring is required is this method enough?)
            var count = Math.Round(footprint / area);
            // Small footprints would round to zero cores, so at least one is kept.
            if (count == 0) count = 1;
            //determine length based on height
            return count * height;
        }
    }
}
