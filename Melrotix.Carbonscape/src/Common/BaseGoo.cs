using System;
using Grasshopper.Kernel.Types;
using Melrotix.Carbonscape.Attributes;

namespace Melrotix.Carbonscape.Common
{
    /// <summary>
    /// Base of the Carbonscape goos: the type name and description come from the goo's GhParam
    /// attribute, a goo is valid once it holds a value, and casts pass the value itself.
    /// </summary>
    public abstract class BaseGoo<T> : GH_Goo<T>
    {
        public abstract IGH_Goo Duplicate(T oldValue);

        public override IGH_Goo Duplicate()
        {
            return Duplicate(Value);
        }

        public override bool IsValid => Value != null;

        private GhParam Param => (GhParam)Attribute.GetCustomAttribute(GetType(), typeof(GhParam));

        public override string TypeName => Param?.Name;

        public override string TypeDescription => Param?.Description;

        public override bool CastFrom(object source)
        {
            if (source is GH_Goo<T> goo) source = goo.Value;
            if (!(source is T value)) return false;
            Value = value;
            return true;
        }

        public override bool CastTo<TQ>(ref TQ target)
        {
            if (!typeof(TQ).IsAssignableFrom(typeof(T))) return false;
            target = (TQ)(object)Value;
            return true;
        }
    }
}
