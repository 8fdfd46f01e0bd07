/*
 * Splits a set of closed building volumes into their faces and sorts those faces into roofs,
 * floors, soffits, footprint, internal walls and external facades. Each face is assigned to a
 * PlaneCollection, which groups coplanar faces that point the same way and links groups on the
 * same plane that point opposite ways. SolveInstance then takes one representative of each group
 * or linked pair. Unpaired groups are classified by their facing direction alone. Paired groups
 * are resolved by 2D polygon booleans between the two sides. The public Calculate methods are
 * separate numeric estimates that work on breps or plain quantities.
 */
using ClipperLib;
using Grasshopper;
using Grasshopper.Kernel;
using Melrotix.Carbonscape.Helper;
using Rhino;
using Rhino.Geometry;
using StudioAvw.Geometry;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Melrotix.Carbonscape.Components.Carbon
{


	public class BuildingVolumeEstimate : GH_Component
	{
		/// <summary>
		/// Wraps one input brep with its position in the input list. CreateSurfaces is deferred,
		/// and each enumeration duplicates every face as its own single-face brep, copying the
		/// index and basement flag onto it.
		/// </summary>
		public class VolumeProxy
		{
			public VolumeProxy(Brep volume, int index, bool isBasement)
			{
				Volume = volume;
				Index = index;
				IsBasement = isBasement;
			}

			public bool IsBasement { get; set; }
			public int Index { get; set; }
			public Brep Volume { get; set; }
			public IEnumerable<SurfaceProxy> CreateSurfaces()
			{
				return Volume.Faces.Select(face => face.DuplicateFace(true)).Select(surface => new SurfaceProxy { IsBasement = IsBasement, VolumeIndex = Index, Edges = surface.DuplicateEdgeCurves(true), Face = surface });
			}
		}
		public class SurfaceProxy
		{
			public bool IsBasement { get; set; }
			public int VolumeIndex { get; set; }
			public Brep Face { get; set; }
			public IList<Curve> Edges { get; set; }
			public PlaneProxy PlaneProxy { get; set; }
			/// <summary>
			/// Samples the midpoint of the face's parameter domain; for the planar faces this
			/// component groups, the normal is the same anywhere on the face.
			/// </summary>
			public Vector3d GetNormal()
			{
				var vector = Face.Faces[0].NormalAt(Face.Faces[0].Domain(0).Mid, Face.Faces[0].Domain(1).Mid);
				vector.Unitize();
				return vector;
			}
			public Point3d GetOrigin()
			{
				return Face.Faces[0].PointAt(Face.Faces[0].Domain(0).Mid, Face.Faces[0].Domain(1).Mid);
			}
			public Plane GetPlane()
			{
				return new Plane(GetOrigin(), GetNormal());
			}
		}

		public enum Direction
		{
			XPlus,
			XMinus,
			YPlus,
			YMinus,
			ZPlus,
			ZMinus,
		}

		public class PlaneProxy
		{
			public override string ToString()
			{
				if (Opposite == null)
				{
					return $"{Direction} Plane with {Surfaces.Count} surfaces, single sided {Plane.Normal}";
				}
				else
				{
					return $"{Direction} Plane with {Surfaces.Count} / {Opposite.Surfaces.Count}, double sided {Plane.Normal}";
				}
			}
			/// <summary>
			/// Checks the Z axis first, then X, then Y, each against a 45-degree cone. A normal
			/// exactly 45 degrees between up and X therefore resolves to ZPlus, and anything
			/// matching no earlier cone falls through to YMinus.
			/// </summary>
			public Direction Direction
			{
				get
				{
					if (Vector3d.VectorAngle(Plane.Normal, Orientation.Normal) <= Math.PI / 4.0)
					{
						return Direction.ZPlus;
					}
					if (Vector3d.VectorAngle(Plane.Normal, -Orientation.Normal) < Math.PI / 4.0)
					{
						return Direction.ZMinus;
					}
					if (Vector3d.VectorAngle(Plane.Normal, Orientation.XAxis) <= Math.PI / 4.0)
					{
						return Direction.XPlus;
					}
					if (Vector3d.VectorAngle(Plane.Normal, -Orientation.XAxis) < Math.PI / 4.0)
					{
						return Direction.XMinus;
					}
					if (Vector3d.VectorAngle(Plane.Normal, Orientation.YAxis) <= Math.PI / 4.0)
					{
						return Direction.YPlus;
					}
					return Direction.YMinus;
				}
			}
			public Plane Orientation { get; private set; }
			public Plane Plane { get; set; }
			public int Index { get; set; }
			public List<SurfaceProxy> Surfaces { get; set; }
			public PlaneProxy Opposite { get; set; }

			public PlaneProxy(Plane orientation, Plane plane, int index)
			{
				Orientation = orientation;
				Plane = plane;
				Index = index;
				Surfaces = new List<SurfaceProxy>();
			}
		}

		public class PlaneCollection
		{
			public PlaneCollection()
			{
				Planes = new List<PlaneProxy>();
			}

			/// <summary>
			/// Yields each plane or linked pair once. For a pair it yields the positive-direction
			/// side, so callers read that side's Surfaces and reach the negative side through
			/// Opposite.
			/// </summary>
			public IEnumerable<PlaneProxy> GetPairs()
			{
				// Create a dictionary to track visited planes
				var visitedPlanes = Planes.ToDictionary(p => p, p => false);

				// Iterate through each plane and its opposite counterpart
				foreach (var plane in Planes)
				{
					// Check if the plane has been visited yet
					if (!visitedPlanes[plane])
					{
						visitedPlanes[plane] = true;
						if (plane.Opposite != null)
						{
							visitedPlanes[plane.Opposite] = true;
						}
						// Check if the plane has an opposite
						if (plane.Opposite != null)
						{
							if (plane.Direction == Direction.XMinus || plane.Direction == Direction.YMinus || plane.Direction == Direction.ZMinus)
							{
								// Yield the positive side of the pair
								yield return plane.Opposite;
							}
							else
							{
								// Yield the positive side of the pair
								yield return plane;
							}
						}
						else
						{
							// Yield the plane
							yield return plane;
						}
					}
				}
			}
			/// <summary>
			/// Finds or creates the plane group for a face. A face joins an existing group on the
			/// same plane with the same normal; otherwise it starts a new group, which is linked to
			/// any group on the same plane with the opposite normal.
			/// </summary>
			public PlaneProxy UpdatePlaneProxy(SurfaceProxy surfaceProxy, Plane orientation)
			{

				var extrusionPlane = surfaceProxy.GetPlane();
				// Moving the origin to the point closest to the world origin gives every face on
				// one infinite plane the same origin, so coplanar faces can be matched by origin
				// distance alone.
				extrusionPlane.Origin = extrusionPlane.ClosestPoint(Point3d.Origin);
				// Coplanar candidates lie within 0.01 units, independent of the component's
				// tolerance input. IsParallelTo then separates them into same-facing (1) and
				// opposite-facing (-1) normals.
				var potentialPlanes = Planes.Where(otherPlane => extrusionPlane.Origin.DistanceTo(otherPlane.Plane.Origin) < 0.01).ToList();
				var potentialParallelPlane = potentialPlanes.FirstOrDefault(otherPlane => extrusionPlane.Normal.IsParallelTo(otherPlane.Plane.Normal, 0.01) == -1);
				var alreadyExistsPlane = potentialPlanes.FirstOrDefault(otherPlane => extrusionPlane.Normal.IsParallelTo(otherPlane.Plane.Normal, 0.01) == 1);
				if (alreadyExistsPlane != null)
				{
					alreadyExistsPlane.Surfaces.Add(surfaceProxy);
					surfaceProxy.PlaneProxy = alreadyExistsPlane;
					return alreadyExistsPlane;
				}
				else
				{
					// Using the current count as the index makes plane indices follow creation
					// order.
					var planeProxy = new PlaneProxy(orientation, extrusionPlane, Planes.Count);
					planeProxy.Surfaces.Add(surfaceProxy);

					// Linking is mutual, so either side can reach the other through Opposite.
					if (planeProxy.Opposite == null && potentialParallelPlane != null)
					{
						planeProxy.Opposite = potentialParallelPlane;
						planeProxy.Opposite.Opposite = planeProxy;
					}
					Planes.Add(planeProxy);
					surfaceProxy.PlaneProxy = planeProxy;
					return planeProxy;
				}
			}
			public List<PlaneProxy> Planes { get; set; }

		}

		public BuildingVolumeEstimate()
			  : base("Estimate Building Elements from Volumes", "VolumeEstimation", "Estimate Building Elements from Volumes",
					 CarbonConfig.Category,
					 CarbonConfig.AnalysisCategory)
		{
		}

		public override Guid ComponentGuid => new Guid("{EFBABF33-FE6F-4644-B86D-2C323DA97C3A}");
		protected override Bitmap Icon => Icons.EstimateBuilding;

		protected override void RegisterInputParams(GH_InputParamManager pManager)
		{
			pManager.AddBrepParameter("Volumes", "V", "Volumes to estimate", GH_ParamAccess.list);
			// Optional, so a missing value lets the Fetch call fall back to the model tolerance
			// passed as its default.
			int toleranceIndex = pManager.AddNumberParameter("Tolerance", "T", "Tolerance", GH_ParamAccess.item);
			pManager[toleranceIndex].Optional = true;
			pManager.AddPlaneParameter("Orientation", "P", "XY Orientation (Z is roof)", GH_ParamAccess.item, Plane.WorldXY);
		}

		protected override void RegisterOutputParams(GH_OutputParamManager pManager)
		{
			pManager.AddBrepParameter("Footprint", "Footprint", "Footprint", GH_ParamAccess.list);
			pManager.AddBrepParameter("Floors", "F", "Floors", GH_ParamAccess.list);
			pManager.AddBrepParameter("Roofs", "F", "Floors", GH_ParamAccess.list);
			pManager.AddBrepParameter("Soffits", "S", "Soffits", GH_ParamAccess.list);
			pManager.AddBrepParameter("InternalSurfaces", "IS", "InternalSurfaces", GH_ParamAccess.list);
			pManager.AddBrepParameter("ExternalSurfaces", "ES", "ExternalSurfaces", GH_ParamAccess.list);
		}

		protected override void SolveInstance(IGH_DataAccess da)
		{
			var planeOrientation = da.Fetch<Plane>("Orientation");
			var tolerance = da.Fetch<double>("Tolerance", DocHelper.GetModelTolerance());
			var breps = da.FetchList<Brep>("Volumes");
			// An all-zero Plane means no usable orientation was received, so world XY is used
			// instead.
			if (planeOrientation == default(Plane))
			{
				planeOrientation = Plane.WorldXY;
			}
			var volumes = new List<VolumeProxy>();
			int index = 0;
			// The index only advances for non-null breps, so volume indices stay contiguous even
			// when inputs contain nulls.
			foreach (var volume in breps)
			{
				if (volume != null)
					volumes.Add(new VolumeProxy(volume, index++, true));
			}
			if (volumes.Count == 0)
				return;

			// Materialised once, so the SurfaceProxy objects given PlaneProxy links below are the
			// same instances later read through pair.Surfaces.
			var surfaces = volumes.SelectMany(v => v.CreateSurfaces()).ToList();



			var collection = new PlaneCollection();

			// Faces are processed in volume order. The first face found on each plane and facing
			// creates its group, and later faces join it.
			foreach (var surface in surfaces)
			{
				collection.UpdatePlaneProxy(surface, planeOrientation);
			}

			var roofs = new List<Rhino.Geometry.Brep>();
			var facades = new List<Rhino.Geometry.Brep>();
			var floors = new List<Rhino.Geometry.Brep>();
			var soffits = new List<Rhino.Geometry.Brep>();
			var footprint = new List<Rhino.Geometry.Brep>();
			var internalSurfaces = new List<Rhino.Geometry.Brep>();
			var pairs = collection.GetPairs().ToList();

			foreach (var pair in pairs)
			{
				var horizontal = pair.Direction == Direction.ZMinus || pair.Direction == Direction.ZPlus;
				// A plane with faces on one side only is wholly exterior: upward faces are roofs,
				// downward faces are footprint, and all others are facades.
				if (pair.Opposite == null)
				{
					if (pair.Direction == Direction.ZPlus)
					{
						roofs.AddRange(pair.Surfaces.Select(s => s.Face));
					}
					else if (pair.Direction == Direction.ZMinus)
					{
						footprint.AddRange(pair.Surfaces.Select(s => s.Face));
					}
					else
					{
						facades.AddRange(pair.Surfaces.Select(s => s.Face));
					}

				}
				else
				{

					if (!horizontal)
					{
						// On a vertical plane with faces on both sides, the region covered by both
						// sides is a shared wall between volumes. Everything covered by only one
						// side is exposed facade.
						try
						{
							var pairCurves = Curve.JoinCurves(pair.Surfaces.Select(s => s.Face).ToList().SelectMany(b => b.DuplicateEdgeCurves())).ToList();
							var oppositeOutlines = StudioAvw.Geometry.Polyline3D.ConvertCurvesToPolyline(Curve.JoinCurves(pair.Opposite.Surfaces.Select(s => s.Face).ToList().SelectMany(b => b.DuplicateEdgeCurves()))).ToList();
							var pairOutlines = StudioAvw.Geometry.Polyline3D.ConvertCurvesToPolyline(pairCurves).ToList();

							// The edges of all faces in a group are joined into closed outlines
							// and clipped in the pair's plane with a fixed 0.001 precision. The
							// resulting polylines are turned back into planar breps using the
							// component tolerance.
							var overlap = StudioAvw.Geometry.Polyline3D.Boolean(ClipType.ctIntersection, oppositeOutlines, pairOutlines, pair.Plane, 0.001, true);
							var union = StudioAvw.Geometry.Polyline3D.Boolean(ClipType.ctUnion, oppositeOutlines, pairOutlines, pair.Plane, 0.001, true);
							var exteriorOutlines = StudioAvw.Geometry.Polyline3D.Boolean(ClipType.ctDifference, union, overlap, pair.Plane, 0.001, true);
							var internalSurface = Rhino.Geometry.Brep.CreatePlanarBreps(overlap.Select(p => p.ToPolylineCurve()), tolerance);
							if (internalSurface != null)
								internalSurfaces.AddRange(internalSurface);
							var facade = Rhino.Geometry.Brep.CreatePlanarBreps(exteriorOutlines.Select(p => p.ToPolylineCurve()), tolerance);
							if (facade != null)
								facades.AddRange(facade);
						}
						catch (Exception ex)
						{
							// Any failure stops the solve, with the original stack trace folded
							// into the new exception's message.
							throw new Exception(ex.Message + ex.StackTrace);
						}
					}
					else
					{
						// Because GetPairs yields the positive side, pair.Surfaces face up (tops
						// of lower volumes) and Opposite.Surfaces face down (bottoms of volumes
						// above).
						try
						{
							var pairCurves = Curve.JoinCurves(pair.Surfaces.Select(s => s.Face).ToList().SelectMany(b => b.DuplicateEdgeCurves())).ToList();
							var downOutlines = StudioAvw.Geometry.Polyline3D.ConvertCurvesToPolyline(Curve.JoinCurves(pair.Opposite.Surfaces.Select(s => s.Face).ToList().SelectMany(b => b.DuplicateEdgeCurves()))).ToList();
							var upOutlines = StudioAvw.Geometry.Polyline3D.ConvertCurvesToPolyline(pairCurves).ToList();

							// Where a top and a bottom overlap, the area is an interior floor.
							// Bottom left uncovered is soffit and top left uncovered is roof. For
							// example, a 10×10 top under a 10×4 bottom gives a 10×4 floor and a
							// 10×6 roof.
							var floorSurface = StudioAvw.Geometry.Polyline3D.Boolean(ClipType.ctIntersection, downOutlines, upOutlines, pair.Plane, 0.001, true);
							var soffitSurface = StudioAvw.Geometry.Polyline3D.Boolean(ClipType.ctDifference, downOutlines, floorSurface, pair.Plane, 0.001, true);
							var roofSurface = StudioAvw.Geometry.Polyline3D.Boolean(ClipType.ctDifference, upOutlines, floorSurface, pair.Plane, 0.001, true);
							var floor = Rhino.Geometry.Brep.CreatePlanarBreps(floorSurface.Select(p => p.ToPolylineCurve()), tolerance);
							if (floor != null)
								floors.AddRange(floor);
							var soffit = Rhino.Geometry.Brep.CreatePlanarBreps(soffitSurface.Select(p => p.ToPolylineCurve()), tolerance);
							if (soffit != null)
								soffits.AddRange(soffit);
							var roof = Rhino.Geometry.Brep.CreatePlanarBreps(roofSurface.Select(p => p.ToPolylineCurve()), tolerance);
							if (roof != null)
								roofs.AddRange(roof);
						}
						catch (Exception ex)
						{
							throw new Exception(ex.Message + ex.StackTrace);
						}
					}

				}
			}
			// Outputs are matched by parameter name, so the order of these calls does not need to
			// follow registration order.
			da.SetDataList("Roofs", roofs);
			da.SetDataList("Floors", floors);
			da.SetDataList("ExternalSurfaces", facades);
			da.SetDataList("InternalSurfaces", internalSurfaces);
			da.SetDataList("Footprint", footprint);
			da.SetDataList("Soffits", soffits);
		}

		public double CalculateVolume(List<Brep> breps)
		{
			var result = 0.0;
			foreach (var brep in breps)
			{
				result += brep.GetVolume();
			}
			return result;
		}

		/// <summary>
		/// Divides volume by floor height, giving for example 3000 / 3 = 1000. A zero floor height
		/// yields infinity.
		/// </summary>
		public double CalculateGFA(double volume, double floorheight)
		{
			return volume / floorheight;
		}

		/// <summary>
		/// The height is the Z extent of the union of all bounding boxes in world coordinates,
		/// ignoring any orientation plane.
		/// </summary>
		public double CalculateHeight(List<Brep> breps)
		{
			var bb = BoundingBox.Empty;
			foreach (var brep in breps)
			{
				bb = BoundingBox.Union(bb, brep.GetBoundingBox(true));
			}
			return bb.Max.Z - bb.Min.Z;
		}
		/// <summary>
		/// Meshes each brep, takes its outlines seen from world XY, flattens them onto XY, and
		/// merges overlapping regions so shared ground is counted once before summing areas.
		/// </summary>
		public double CalculateFootprint(List<Brep> breps)
		{
			var curves = new List<Curve>();
			foreach (var brep in breps)
			{
				var meshes = Mesh.CreateFromBrep(brep, MeshingParameters.QualityRenderMesh);
				foreach (var mesh in meshes)
				{
					var outline = mesh.GetOutlines(Plane.WorldXY);
					if (outline == null)
					{
						AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Could not compute footprint of all massess correctly, check if footprint makes sense");
						continue;
					}
					curves.AddRange(outline.Select(c => c.ToPolylineCurve()));
				}
			}
			foreach (var curve in curves)
			{
				curve.Transform(Transform.PlanarProjection(Plane.WorldXY));
			}
			var regions = Curve.CreateBooleanRegions(curves, Plane.WorldXY, true, 0.1);
			var sum = 0.0;
			for (int i = 0; i < regions.PlanarCurveCount; i++)
			{
				var area = AreaMassProperties.Compute(regions.PlanarCurve(i))?.Area;
				if (area.HasValue)
				{
					sum += area.Value;
				}
			}
			return sum;
		}

		public double CalculateInteriorWalls(double area, double ratio)
		{
			return area * ratio;
		}


		/// <summary>
		/// Classifies each face by the world Z of its midpoint normal. A normal within 60 degrees
		/// of up counts as roof, within 60 degrees of down counts as soffit, and anything else
		/// counts as facade. The return value is the sum of the three outputs.
		/// </summary>
		public double CalculateSkinArea(List<Brep> breps, out double roofArea, out double soffitArea, out double facadeArea)
		{
			roofArea = 0.0;
			soffitArea = 0.0;
			facadeArea = 0.0;

			foreach (var brep in breps)
			{
				foreach (var face in brep.Faces)
				{
					var area = AreaMassProperties.Compute(face.DuplicateFace(false))?.Area;
					if (!area.HasValue)
					{
						continue;
					}
					var normal = face.NormalAt(face.Domain(0).Mid, face.Domain(1).Mid);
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
		/// Rounds each side up to whole bays, then rearranges the bay count into a near-square grid
		/// and returns its node count. For example, width 20, length 12 and a 5×5 bay give 4×3 = 12
		/// bays, dim1 = 4, dim2 = 3, and 5×4 = 20 nodes.
		/// </summary>
		public double GridLength2D(double width, double length, double x, double y)
		{
			var cols = Math.Ceiling(width / x) * Math.Ceiling(length / y);
			var dim1 = Math.Ceiling(Math.Sqrt(cols));
			var dim2 = Math.Ceiling(cols / dim1);
			return (dim1 + 1) * (dim2 + 1);
		}

		/// <summary>
		/// Lays footprint/(x·y) bays out as a near-square grid. It counts nodes as columns and grid
		/// edges as beams per storey, then scales both by volume/(footprint·height) to account for
		/// volumes smaller than their footprint prism. For example, footprint 400, 5×5 bays, height
		/// 9, storey 3 and volume 3600 give 25 columns × 3 × 3 = 225 and 200 × 3 = 600 of beams,
		/// 825 in total.
		/// </summary>
		public double CalculateStructure(double footprint, double height, double floorheight, double volume, double x, double y, out double columnLength, out double beamLength)
		{
			var cols = Math.Ceiling(footprint / (x * y));
			var floors = Math.Ceiling(height / floorheight);
			var dim1 = Math.Ceiling(Math.Sqrt(cols));
			var dim2 = Math.Ceiling(cols / dim1);

			var columnFactor = volume / (footprint * height);
			var columnCount = (dim1 + 1) * (dim2 + 1);
			columnLength = columnCount * floorheight * floors * columnFactor;

			var dim1BeamLength = dim1 * (dim2 + 1);
			var dim2BeamLength = dim2 * (dim1 + 1);
			beamLength = (dim1BeamLength * x + dim2BeamLength * y) * floors * columnFactor;

			return beamLength + columnLength;
		}

		/// <summary>
		/// Uses the same grid as CalculateStructure but for one level only. Column length is node
		/// count × height × ratio, and beam length has no storey or volume factor.
		/// </summary>
		public double CalculateFoundation(double footprint, double height, double x, double y, double ratio, out double columnLength, out double beamLength)
		{
			var cols = Math.Ceiling(footprint / (x * y));
			var dim1 = Math.Ceiling(Math.Sqrt(cols));
			var dim2 = Math.Ceiling(cols / dim1);

			var columnCount = (dim1 + 1) * (dim2 + 1);
			columnLength = columnCount * height * ratio;

			var dim1BeamLength = dim1 * (dim2 + 1);
			var dim2BeamLength = dim2 * (dim1 + 1);
			beamLength = dim1BeamLength * x + dim2BeamLength * y;

			return beamLength + columnLength;
		}

		/// <summary>
		/// The shaft count is footprint over one circular shaft area, rounded with Math.Round's
		/// default to-even rule and raised to at least 1. For example, footprint 100 and radius 2
		/// give 7.96 → 8 shafts, each as tall as the building.
		/// </summary>
		public double CalculateCore(double footprint, double height, double radius)
		{
			var arealiftshaft = Math.PI * radius * radius;
			var amountOfLiftShafts = Math.Round(footprint / arealiftshaft);
			if (amountOfLiftShafts == 0)
			{
				amountOfLiftShafts = 1;
			}
			return amountOfLiftShafts * height;

		}
	}
}
