/*
 * Adds every range in the list input with RangeValue's + operator, starting from a newly
 * constructed RangeValue, and outputs the single total.
 */
using Grasshopper.Kernel;
using Melrotix.Carbonscape.Helper;
using Melrotix.Carbonscape.Param;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using JalleZa.Api;

namespace Melrotix.Carbonscape.Components.BoxedRange{
	public class BoxedRangeMassAdditionComponent : GH_Component{
		public BoxedRangeMassAdditionComponent() : base("Range Mass Add", BoxedRangeConfig.NickName("MassAdd"), "Create a boxed range from a list of ranges", BoxedRangeConfig.Category, BoxedRangeConfig.SubCategory){}

		protected override Bitmap Icon => Icons.Mass_Addition;

		public override Guid ComponentGuid => new Guid("{D9141C30-FD77-41CA-A2CF-832D774ED839}");

		protected override void RegisterInputParams(GH_InputParamManager pManager){
			pManager.AddParameter(new RangeParam(), BoxedRangeConfig.Name, BoxedRangeConfig.NickName(""), "List of boxed ranges to add", GH_ParamAccess.list);
		}

		protected override void RegisterOutputParams(GH_OutputParamManager pManager){
			pManager.AddParameter(new RangeParam(), "Result", "R", "Result of mass addition", GH_ParamAccess.item);
		}

		protected override void SolveInstance(IGH_DataAccess da){
			List<RangeValue> input = DataAccessHelper.FetchList<RangeValue>(da, 0);
			// The accumulator is a default RangeValue, so an empty list outputs that default value
			// unchanged.
			RangeValue result = new RangeValue();

			// Each range is folded in order with result = result + value.
			foreach(RangeValue value in input){
				result += value;
			}

			da.SetData(0, result);
		}
	}
}
