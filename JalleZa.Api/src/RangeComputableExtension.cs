/*
 * Fills the nine RangeValue fields of an IRangeComputable in one of three ways: summing each field
 * over a child collection, combining each field across children through RangeValue.FromBounds, or
 * copying each field from another object. Every method overwrites all nine fields, so any value
 * the target held before is replaced. How ranges combine and how missing values are handled is
 * left to RangeValue.Sum and RangeValue.FromBounds.
 */
using System.Collections.Generic;
using System.Linq;

namespace JalleZa.Api
{
    public static class RangeComputableExtension
    {
        /// <summary>
        /// Each of the nine ranged fields becomes the sum of the same field across all children, so
        /// the parent shows their total; a child without that field adds nothing to it.
        /// </summary>
        public static void SetFromRangeSum<T>(this IRangeComputable rc, ICollection<T> children) where T : IRangeComputable
        {
            // The children collection is enumerated once per field, nine passes in all; an empty
            // collection gives each field whatever RangeValue.Sum returns for no input.
            rc.CostRangeValue = RangeValue.Sum(children.Select(c => c.CostRangeValue));
            rc.ARangeValue = RangeValue.Sum(children.Select(c => c.ARangeValue));
            rc.BRangeValue = RangeValue.Sum(children.Select(c => c.BRangeValue));
            rc.CRangeValue = RangeValue.Sum(children.Select(c => c.CRangeValue));
            rc.DRangeValue = RangeValue.Sum(children.Select(c => c.DRangeValue));
            rc.Co2EmbodiedRangeValue = RangeValue.Sum(children.Select(c => c.Co2EmbodiedRangeValue));
            rc.Co2SequesteredRangeValue = RangeValue.Sum(children.Select(c => c.Co2SequesteredRangeValue));
            rc.WeightRangeValue = RangeValue.Sum(children.Select(c => c.WeightRangeValue));
            rc.MpgCostRangeValue = RangeValue.Sum(children.Select(c => c.MpgCostRangeValue));
        }

        /// <summary>
        /// Unlike SetFromRangeSum, this takes an ICollection&lt;IRangeComputable&gt;, and because
        /// that interface is invariant, a List of a concrete type must be converted before it can
        /// be passed. Each field is built by RangeValue.FromBounds from that same field across all
        /// children.
        /// </summary>
        public static void SetFromRangeBounds(this IRangeComputable rc, ICollection<IRangeComputable> children)
        {
            rc.CostRangeValue = RangeValue.FromBounds(children.Select(c => c.CostRangeValue));
            rc.ARangeValue = RangeValue.FromBounds(children.Select(c => c.ARangeValue));
            rc.BRangeValue = RangeValue.FromBounds(children.Select(c => c.BRangeValue));
            rc.CRangeValue = RangeValue.FromBounds(children.Select(c => c.CRangeValue));
            rc.DRangeValue = RangeValue.FromBounds(children.Select(c => c.DRangeValue));
            rc.Co2EmbodiedRangeValue = RangeValue.FromBounds(children.Select(c => c.Co2EmbodiedRangeValue));
            rc.Co2SequesteredRangeValue = RangeValue.FromBounds(children.Select(c => c.Co2SequesteredRangeValue));
            rc.WeightRangeValue = RangeValue.FromBounds(children.Select(c => c.WeightRangeValue));
            rc.MpgCostRangeValue = RangeValue.FromBounds(children.Select(c => c.MpgCostRangeValue));
        }

        /// <summary>
        /// Despite sharing its name with the collection overload, this does no combining: each
        /// field is taken directly from other, so afterwards the target reports exactly the
        /// source's nine values.
        /// </summary>
        public static void SetFromRangeBounds(this IRangeComputable rc, IRangeComputable other)
        {
            rc.CostRangeValue = other.CostRangeValue;
            rc.ARangeValue = other.ARangeValue;
            rc.BRangeValue = other.BRangeValue;
            rc.CRangeValue = other.CRangeValue;
            rc.DRangeValue = other.DRangeValue;
            rc.Co2EmbodiedRangeValue = other.Co2EmbodiedRangeValue;
            rc.Co2SequesteredRangeValue = other.Co2SequesteredRangeValue;
            rc.WeightRangeValue = other.WeightRangeValue;
            rc.MpgCostRangeValue = other.MpgCostRangeValue;
        }
    }
}
