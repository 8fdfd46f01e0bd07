/*
 * Rounds one range input to a given number of decimals in three ways: down, to nearest, and up.
 * Each way is sent to its own output. The rounding itself happens in RangeValue's Floor, Round and
 * Ceil methods.
 */
using Grasshopper.Kernel;
using Melrotix.Carbonscape.Helper;
using Melrotix.Carbonscape.Param;
using System;
using System.Drawing;
using JalleZa.Api;

namespace Melrotix.Carbonscape.Components.BoxedRange{
	public class BoxedRangeRoundComponent : GH_Component{		
		public BoxedRangeRoundComponent() : base("Round BRange", BoxedRangeConfig.NickName("Rnd"), "Round boxed range into components", BoxedRangeConfig.Category, BoxedRangeConfig.SubCategory) {}

		public override Guid ComponentGuid => new Guid("{D0C26F2A-96D0-40DD-A49D-6A9A533BCCDB}");

		protected override Bitmap Icon => Icons.Round;

		protected override void RegisterInputParams(GH_InputParamManager pManager){
			pManager.AddParameter(new RangeParam(), BoxedRangeConfig.Name, BoxedRangeConfig.NickName(""), BoxedRangeConfig.Description, GH_ParamAccess.item);
			// Defaults to 0 decimals when the input is not connected.
			pManager.AddIntegerParameter("Decimals", "D", "Amount of decimals to round to", GH_ParamAccess.item, 0);
		}

		protected override void RegisterOutputParams(GH_OutputParamManager pManager){
			pManager.AddParameter(new RangeParam(), "Floor", "F", "Rounded to lowest value", GH_ParamAccess.item);
			pManager.AddParameter(new RangeParam(), "Round", "R", "Rounded to nearest", GH_ParamAccess.item);
			pManager.AddParameter(new RangeParam(), "Ceiling", "C", "Rounded to highest value", GH_ParamAccess.item);
		}

		protected override void SolveInstance(IGH_DataAccess da){
			// The range is fetched by parameter name, so the name registered above must match
			// BoxedRangeConfig.Name. Decimals are fetched by index.
			RangeValue value = DataAccessHelper.Fetch<RangeValue>(da, BoxedRangeConfig.Name);
			int decimals = DataAccessHelper.Fetch<int>(da, 1);

			// Output order (Floor, Round, Ceiling) matches the registration order of the three
			// outputs.
			da.SetData(0, value.Floor(decimals));
			da.SetData(1, value.Round(decimals));
			da.SetData(2, value.Ceil(decimals));
		}
	}
}
