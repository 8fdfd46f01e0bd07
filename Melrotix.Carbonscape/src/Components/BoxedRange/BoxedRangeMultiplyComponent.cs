/*
 * Multiplies two or more range inputs in order. The first input seeds the product and every later
 * input is applied with RangeValue's * operator. Users can add inputs anywhere and remove them
 * while two remain. VariableParameterMaintenance renames every input A, B, C and so on by position
 * after such changes.
 */
using JalleZa.Api;
using Grasshopper.Kernel;
using Melrotix.Carbonscape.Helper;
using Melrotix.Carbonscape.Param;
using System;
using System.Drawing;
using System.Linq;

namespace Melrotix.Carbonscape.Components.BoxedRange{
	public class BoxedRangeMultiplyComponent : GH_Component, IGH_VariableParameterComponent{
		public BoxedRangeMultiplyComponent() : base("Multiply Range", BoxedRangeConfig.NickName("Multiply"), "Create a  range from numbers", BoxedRangeConfig.Category, BoxedRangeConfig.SubCategory){ }

		public override Guid ComponentGuid => new Guid("{F93FAA15-DAF3-42B8-907C-23ED9C63CDD5}");

		protected override Bitmap Icon => Icons.Multiply;

		protected override void RegisterInputParams(GH_InputParamManager pManager){
			pManager.AddParameter(new RangeParam(), "A", "A", "Range A", GH_ParamAccess.item);
			pManager.AddParameter(new RangeParam(), "B", "B", "Range B", GH_ParamAccess.item);
		}

		protected override void RegisterOutputParams(GH_OutputParamManager pManager){
			pManager.AddParameter(new RangeParam(), "Result", "R", "Result of multiplication", GH_ParamAccess.item);
		}

		protected override void SolveInstance(IGH_DataAccess da){
			// Null marks that nothing has been taken yet, so the first input becomes the starting
			// product and no neutral value is needed.
			RangeValue result = null;

			for(int i=0; i<Params.Input.Count; i++){
				RangeValue value = DataAccessHelper.Fetch<RangeValue>(da, i);

				if(result == null){
					result = value;
					continue;
				}

				// Later inputs fold left, so three inputs give (A * B) * C.
				result *= value;
			}

			da.SetData(0, result);
		}

		public bool CanInsertParameter(GH_ParameterSide side, int index) {
			// Unlike the subtract component's first input, any input position accepts a new
			// parameter, including index 0.
			return side == GH_ParameterSide.Input;
		}

		public bool CanRemoveParameter(GH_ParameterSide side, int index) {
			// At least two factors always remain.
			return side == GH_ParameterSide.Input && Params.Input.Count > 2;
		}

		public IGH_Param CreateParameter(GH_ParameterSide side, int index) {
			return new RangeParam();
		}

		public bool DestroyParameter(GH_ParameterSide side, int index) {
			return true;
		}

		/// <summary>
		/// Only NickName is rewritten, and names follow position. Index 0 gives "A", 25 gives "Z",
		/// 26 gives "A" + "A" = "AA", and 27 gives "AB".
		/// </summary>
		public void VariableParameterMaintenance() {
			const string VARIABLE_NAMES = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
			int i = 0;

			foreach(var input in Params.Input) {
				string name = "";

				// Generate the variable name
				if (i >= VARIABLE_NAMES.Length) {
					name += VARIABLE_NAMES[(i / VARIABLE_NAMES.Length) - 1];
				}

				name += VARIABLE_NAMES[i % VARIABLE_NAMES.Length];

				input.NickName = name;
				i++;
			}
		}
	}
}
