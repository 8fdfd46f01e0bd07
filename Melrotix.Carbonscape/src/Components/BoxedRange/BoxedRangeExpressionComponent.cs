/*
 * Evaluates a text expression over range inputs by running the same parser twice. The first pass
 * binds every variable to its input's Min, and the second binds every variable to its input's Max.
 * The two results become the Min and Max of the output range. Input 0 is always the expression.
 * Any inputs after it are variables that users can add or remove, and VariableParameterMaintenance
 * gives them the fixed names x, y, z, u, and so on, which the expression must use.
 */
using System;
using System.Linq;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Expressions;
using Melrotix.Carbonscape.Helper;
using Melrotix.Carbonscape.Param;
using System.Drawing;
using JalleZa.Api;

namespace Melrotix.Carbonscape.Components.BoxedRange {
    public class BoxedRangeExpressionComponent : GH_Component, IGH_VariableParameterComponent {
        public BoxedRangeExpressionComponent() : base("Expression Range", BoxedRangeConfig.NickName("Expr"), "Solve expression for Range", BoxedRangeConfig.Category, BoxedRangeConfig.SubCategory) { }

        public override Guid ComponentGuid => new Guid("{FE1091B7-7F94-432A-A305-A0EEAF55598E}");

        protected override Bitmap Icon => Icons.Expression;

        protected override void RegisterInputParams(GH_InputParamManager pManager) {
            pManager.AddTextParameter("F", "F", "Expression to solve", GH_ParamAccess.item);
            pManager.AddParameter(new RangeParam(), "x", "x", "Expression variable", GH_ParamAccess.item);
            pManager.AddParameter(new RangeParam(), "y", "y", "Expression variable", GH_ParamAccess.item);

            VariableParameterMaintenance();
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager) {
            pManager.AddParameter(new RangeParam(), "Result", "R", "Expression result", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess da) {
            // The expression text is rewritten into parser syntax before its symbols are cached,
            // so the cached symbols match what Evaluate later sees.
            string expression = GH_ExpressionSyntaxWriter.RewriteAll(DataAccessHelper.Fetch<string>(da, 0));

            GH_ExpressionParser parser = new GH_ExpressionParser();
            parser.CacheSymbols(expression);

            RangeValue range = new RangeValue();

            // Starts at 1 because input 0 holds the expression, not a variable. Each variable is
            // keyed by the input's NickName, which VariableParameterMaintenance fixes.
            for (int i = 1; i < Params.Input.Count; i++) {
                RangeValue inputRange = DataAccessHelper.Fetch<RangeValue>(da, i);
                parser.AddVariable(Params.Input[i].NickName, inputRange.Min);
            }

            range.Min = parser.Evaluate().Data<double>();

            // Binds the same variable names again, now to each input's Max, so the second Evaluate
            // gives the upper end.
            for (int i = 1; i < Params.Input.Count; i++) {
                RangeValue inputRange = DataAccessHelper.Fetch<RangeValue>(da, i);
                parser.AddVariable(Params.Input[i].NickName, inputRange.Max);
            }

            range.Max = parser.Evaluate().Data<double>();

            da.SetData(0, range);
        }

        /// <summary>
        /// Variables may be inserted only after the expression slot, which keeps the expression at
        /// index 0.
        /// </summary>
        public bool CanInsertParameter(GH_ParameterSide side, int index) {
            return side == GH_ParameterSide.Input && index > 0;
        }

        /// <summary>
        /// Keeps the expression plus at least one variable, and never allows the expression input
        /// to be removed.
        /// </summary>
        public bool CanRemoveParameter(GH_ParameterSide side, int index) {
            return side == GH_ParameterSide.Input && Params.Input.Count > 2 && index != 0;
        }

        public IGH_Param CreateParameter(GH_ParameterSide side, int index) {
            return new RangeParam();
        }

        public bool DestroyParameter(GH_ParameterSide side, int index) {
            return true;
        }

        public void VariableParameterMaintenance() {
            const string VARIABLE_NAMES = "xyzuvwabcdefghijklmnopqrst";

            // Index i maps to name index i - 1. For example, i = 1 gives "x" and i = 27 gives name
            // index 26, which becomes "x" + "x" = "xx".
            for (int i = 1; i < Params.Input.Count; i++) {
                var input = Params.Input[i];
                string name = "";

                // Generate the variable name
                int index = i - 1;

                if (index >= VARIABLE_NAMES.Length) {
                    name += VARIABLE_NAMES[(index / VARIABLE_NAMES.Length) - 1];
                }

                name += VARIABLE_NAMES[index % VARIABLE_NAMES.Length];

                // Locking the nickname keeps the names users see in step with the names the
                // expression must use.
                input.MutableNickName = false;
                input.Name = name;
                input.NickName = name;
            }
        }
    }
}
