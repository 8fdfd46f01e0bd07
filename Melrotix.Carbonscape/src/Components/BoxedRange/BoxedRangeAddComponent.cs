/*
 * Sums any number of range inputs into one range. The inputs start as A and B. Through the
 * variable-parameter interface the user can add inputs and remove them while more than two remain.
 * VariableParameterMaintenance renames every input by its position, so they stay A, B, C… in
 * order. SolveInstance starts from new RangeValue(), applies RangeValue's + operator to each input
 * in turn, and writes the sum to the single output.
 */
using System;
using System.Drawing;
using JalleZa.Api;
using Grasshopper.Kernel;
using Melrotix.Carbonscape.Helper;
using Melrotix.Carbonscape.Param;

namespace Melrotix.Carbonscape.Components.BoxedRange
{
    public class BoxedRangeAddComponent : GH_Component, IGH_VariableParameterComponent
    {
        public BoxedRangeAddComponent() : base("Add BRange", BoxedRangeConfig.NickName("Add"),
            "Create a boxed range from numbers", BoxedRangeConfig.Category, BoxedRangeConfig.SubCategory)
        {
        }

        public override Guid ComponentGuid => new Guid("{75C6C736-98C1-4AF7-A781-DA65DA46CE0E}");
        protected override Bitmap Icon => Icons.Add;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(new RangeParam(), "A", "A", "Range A", GH_ParamAccess.item);
            pManager.AddParameter(new RangeParam(), "B", "B", "Range B", GH_ParamAccess.item);
            VariableParameterMaintenance();
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new RangeParam(), "Result", "R", "Result of addition", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess da)
        {
            var result = new RangeValue();
            // Loops over the current input count rather than a fixed two, so inputs the user adds
            // join the sum.
            for (int i = 0; i < Params.Input.Count; i++)
            {
                result += DataAccessHelper.Fetch<RangeValue>(da, i);
            }

            da.SetData(0, result);
        }

        /// <summary>
        /// Only the input side can grow; the single output stays as registered.
        /// </summary>
        public bool CanInsertParameter(GH_ParameterSide side, int index)
        {
            return side == GH_ParameterSide.Input;
        }

        public bool CanRemoveParameter(GH_ParameterSide side, int index)
        {
            // Removal is refused once only two inputs remain, so A and B are always present.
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

        public void VariableParameterMaintenance()
        {
            int counter = 0;
            foreach (var param in Params.Input)
            {
                string paramName = "";
                if (counter >= Alphabet.Length)
                {
                    // Past Z a second letter is prefixed: counter 26 gives 26/26-1 = 0, so "A",
                    // then 26%26 = 0 adds "A" for "AA"; counter 53 gives 53/26-1 = 1, "B", then
                    // 53%26 = 1, "B", for "BB".
                    paramName += Alphabet[counter / Alphabet.Length - 1];
                }

                paramName += Alphabet[counter % Alphabet.Length];
                // Nicknames are locked because this method overwrites them on every call.
                param.MutableNickName = false;
                param.Name = paramName;
                param.NickName = paramName;
                counter++;
            }
        }

        private const string Alphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
    }
}
