/*
 * Subtracts every later range input from the first one, in order, with RangeValue's - operator.
 * Users can insert range inputs and remove them while at least two remain.
 * VariableParameterMaintenance renames every input by position, setting both Name and NickName to
 * A, B, C and so on.
 */
using Grasshopper.Kernel;
using Melrotix.Carbonscape.Helper;
using Melrotix.Carbonscape.Param;
using System;
using System.Linq;
using System.Drawing;
using JalleZa.Api;

namespace Melrotix.Carbonscape.Components.BoxedRange{
	public class BoxedRangeSubtractComponent : GH_Component, IGH_VariableParameterComponent{
		public BoxedRangeSubtractComponent() : base("Subtract Range", BoxedRangeConfig.NickName("Sub"), "Subtract multiple ranges from the first range", BoxedRangeConfig.Category, BoxedRangeConfig.SubCategory){ }

		public override Guid ComponentGuid => new Guid("{C76ADC2E-59DF-42B0-AC5F-AA82364A647F}");

		protected override Bitmap Icon => Icons.Subtract;

		protected override void RegisterInputParams(GH_InputParamManager pManager){
			pManager.AddParameter(new RangeParam(), "A", "A", "Range A", GH_ParamAccess.item);
			pManager.AddParameter(new RangeParam(), "B", "B", "Range B", GH_ParamAccess.item);
		}

		protected override void RegisterOutputParams(GH_OutputParamManager pManager){
			pManager.AddParameter(new RangeParam(), "Result", "R", "Result of substraction", GH_ParamAccess.item);
		}

		protected override void SolveInstance(IGH_DataAccess da){
			RangeValue result;

			// If the first range cannot be fetched, the solve ends early and no result is set.
			if(!DataAccessHelper.TryFetch<RangeValue>(da, 0, out result)){
				return;
			}

			// Subtraction folds left, so three inputs give (A - B) - C. Inputs after the first are
			// read with Fetch, not TryFetch.
			for(int i=1; i<Params.Input.Count; i++){
				result -= DataAccessHelper.Fetch<RangeValue>(da, i);
			}

			da.SetData(0, result);
		}

        public bool CanInsertParameter(GH_ParameterSide side, int index)
        {
            // New inputs may go at any input position. Positional naming then relabels all of
            // them, so an input inserted at 0 becomes the new "A", the value that is subtracted
            // from.
            return side == GH_ParameterSide.Input;
        }

        public bool CanRemoveParameter(GH_ParameterSide side, int index)
        {
            // At least a minuend and one subtrahend always remain.
            return side == GH_ParameterSide.Input && Params.Input.Count > 2;
        }

        public IGH_Param CreateParameter(GH_ParameterSide side, int index)
        {
            return new RangeParam();
        }

        public bool DestroyParameter(GH_ParameterSide side, int index)
        {
            return true;
        }

        /// <summary>
        /// Both Name and NickName are reassigned by position after every change. Index 0 gives "A",
        /// 26 gives "AA", and 27 gives "AB".
        /// </summary>
        public void VariableParameterMaintenance()
        {
            const string VARIABLE_NAMES = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            int i = 0;

            foreach (var input in Params.Input)
            {
                string name = "";

                // Generate the variable name
                if (i >= VARIABLE_NAMES.Length)
                {
                    name += VARIABLE_NAMES[(i / VARIABLE_NAMES.Length) - 1];
                }

                name += VARIABLE_NAMES[i % VARIABLE_NAMES.Length];

                input.Name = name;
                input.NickName = name;
                i++;
            }
        }
    }
}
