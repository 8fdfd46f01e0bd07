/*
 * Wraps an API Project so it can pass along wires, for example into Deconstruct Project. Casting
 * out gives the Id as int, double, integer goo or number goo, or the name-and-id text. Casting in
 * accepts anything Grasshopper can convert to an integer and turns it into a Project that holds
 * only that Id.
 */
using JalleZa.Api;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Melrotix.Carbonscape.Attributes;
using Melrotix.Carbonscape.Common;

namespace Melrotix.Carbonscape.Goo
{ 
    [GhParam("Project", "Project", "Carbonscape 2 library")]
    public class ProjectGoo : BaseGoo<Project>
    {
        public override IGH_Goo Duplicate(Project oldValue)
        {
            // Duplicates by a JSON round trip, so the copy holds what ToJson writes and FromJson
            // reads back.
            return new ProjectGoo() { Value = Project.FromJson(oldValue.ToJson()) };
        }

        public override bool CastTo<TQ>(ref TQ target)
        {
            // With IsAssignableFrom, object and interface targets also match this first branch and
            // receive the Id.
            if (typeof(TQ).IsAssignableFrom(typeof(int)))
            {
                target = (TQ)(object)Value.Id;
                return true;
            }
            if (typeof(TQ).IsAssignableFrom(typeof(double)))
            {
                target = (TQ)(object)(double)Value.Id;
                return true;
            }
            if (typeof(TQ).IsAssignableFrom(typeof(GH_Integer)))
            {
                target = (TQ)(object)new GH_Integer(Value.Id);
                return true;
            }
            if (typeof(TQ).IsAssignableFrom(typeof(GH_Number)))
            {
                target = (TQ)(object)new GH_Number(Value.Id);
                return true;
            }
            if (typeof(TQ).IsAssignableFrom(typeof(string)))
            {
                // Returns this goo's name-and-Id summary.
                target = (TQ)(object)ToString();
                return true;
            }

            return base.CastTo(ref target);
        }

        public override bool CastFrom(object source)
        {
            if (source == null)
                return false;

            // GH_Conversion.Both allows primary and secondary conversions. That is broader than
            // the primitive-type check in the other goo types, so convertible text can also
            // produce an Id here.
            if (GH_Convert.ToInt32(source, out var input, GH_Conversion.Both))
            {
                // Every field except Id stays at its default.
                Value = new Project { Id = input };
                return true;
            }

            return base.CastFrom(source);
        }

        public override string ToString()
        {
            return $"{Value.Name} (ID: {Value.Id})";
        }
    }
}
