/*
 * Bundles an Id with nine RangeValue metrics (cost, MPG cost, embodied and sequestered CO2, weight
 * and A to D) and gives element-wise arithmetic over them. Each operator starts from a copy of its
 * left operand, so the result keeps that operand's Id. It then replaces all nine ranges with
 * RangeValue's own operator applied to the matching pair, or to the range and the double factor.
 * Sum builds on +, and CarbonQuantity uses * to scale a component by its quantity.
 */
using System.Collections.Generic;
using JalleZa.Api;

namespace Melrotix.Carbonscape.Model
{
    /// <summary>
    /// Implements IRangeComputable itself, so a CarbonValue can be passed back into the copy
    /// constructor or into Sum.
    /// </summary>
    public class CarbonValue : IRangeComputable
    {
        /// <summary>
        /// Default value with Id 0 and every range a new RangeValue; Sum uses it as its starting
        /// accumulator.
        /// </summary>
        public CarbonValue() { }
        /// <summary>
        /// Takes any number of carbon values of modulos and combines them
        /// </summary>
        public static CarbonValue Sum<T>(IEnumerable<T> values) where T : IRangeComputable
        {
            // The accumulator's Id stays 0 throughout, because + keeps the left operand's Id. An
            // empty sequence returns this default value unchanged.
            var carbonValue = new CarbonValue();
            foreach (var value in values)
            {
                // Each item is first wrapped in a CarbonValue, so any IRangeComputable can be
                // summed. Three items, for example, are added into the running total one after
                // another, range by range.
                carbonValue += new CarbonValue(value);
            }

            return carbonValue;
        }

        /// <summary>
        /// Copies Id and each range from the source as given. A null source throws at the first
        /// read.
        /// </summary>
        public CarbonValue(IRangeComputable value)
        {
            Id = value.Id;
            CostRangeValue = value.CostRangeValue;
            MpgCostRangeValue = value.MpgCostRangeValue;
            Co2EmbodiedRangeValue = value.Co2EmbodiedRangeValue;
            Co2SequesteredRangeValue = value.Co2SequesteredRangeValue;
            WeightRangeValue = value.WeightRangeValue;
            ARangeValue = value.ARangeValue;
            BRangeValue = value.BRangeValue;
            CRangeValue = value.CRangeValue;
            DRangeValue = value.DRangeValue;
        }

        /// <summary>
        /// Every operator carries Id along from its left operand; it plays no part in the
        /// arithmetic.
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Each range starts as a new RangeValue, so a fresh CarbonValue has no null ranges for the
        /// operators to read.
        /// </summary>
        public RangeValue CostRangeValue { get; set; } = new RangeValue();
        public RangeValue MpgCostRangeValue { get; set; } = new RangeValue();
        public RangeValue Co2EmbodiedRangeValue { get; set; } = new RangeValue();
        public RangeValue Co2SequesteredRangeValue { get; set; } = new RangeValue();
        public RangeValue WeightRangeValue { get; set; } = new RangeValue();
        public RangeValue ARangeValue { get; set; } = new RangeValue();
        public RangeValue BRangeValue { get; set; } = new RangeValue();
        public RangeValue CRangeValue { get; set; } = new RangeValue();
        public RangeValue DRangeValue { get; set; } = new RangeValue();

        /// <summary>
        /// Returns the default object text, the full type name, not any of the values.
        /// </summary>
        public override string ToString()
        {
            return base.ToString();
        }

        /// <summary>
        /// Scales all nine ranges by factor. For example, value * 4 yields each range times 4 and
        /// keeps value's Id.
        /// </summary>
        public static CarbonValue operator *(CarbonValue value, double factor)
        {
            return new CarbonValue(value)
            {
                CostRangeValue = value.CostRangeValue * factor,
                MpgCostRangeValue = value.MpgCostRangeValue * factor,
                Co2EmbodiedRangeValue = value.Co2EmbodiedRangeValue * factor,
                Co2SequesteredRangeValue = value.Co2SequesteredRangeValue * factor,
                WeightRangeValue = value.WeightRangeValue * factor,
                ARangeValue = value.ARangeValue * factor,
                BRangeValue = value.BRangeValue * factor,
                CRangeValue = value.CRangeValue * factor,
                DRangeValue = value.DRangeValue * factor,
            };
        }
        /// <summary>
        /// Divides all nine ranges by factor. How a zero factor behaves is decided by RangeValue's
        /// / operator.
        /// </summary>
        public static CarbonValue operator /(CarbonValue value, double factor)
        {
            return new CarbonValue(value)
            {
                CostRangeValue = value.CostRangeValue / factor,
                MpgCostRangeValue = value.MpgCostRangeValue / factor,
                Co2EmbodiedRangeValue = value.Co2EmbodiedRangeValue / factor,
                Co2SequesteredRangeValue = value.Co2SequesteredRangeValue / factor,
                WeightRangeValue = value.WeightRangeValue / factor,
                ARangeValue = value.ARangeValue / factor,
                BRangeValue = value.BRangeValue / factor,
                CRangeValue = value.CRangeValue / factor,
                DRangeValue = value.DRangeValue / factor,
            };
        }

        /// <summary>
        /// Adds the ranges pairwise. The result keeps value1's Id and ignores value2's, so a + b
        /// and b + a can differ in Id.
        /// </summary>
        public static CarbonValue operator +(CarbonValue value1, CarbonValue value2)
        {
            return new CarbonValue(value1)
            {
                CostRangeValue = value1.CostRangeValue + value2.CostRangeValue,
                MpgCostRangeValue = value1.MpgCostRangeValue +
                                    value2.MpgCostRangeValue,
                Co2EmbodiedRangeValue = value1.Co2EmbodiedRangeValue +
                                        value2.Co2EmbodiedRangeValue,
                Co2SequesteredRangeValue = value1.Co2SequesteredRangeValue +
                                           value2.Co2SequesteredRangeValue,
                WeightRangeValue = value1.WeightRangeValue +
                                   value2.WeightRangeValue,
                ARangeValue = value1.ARangeValue + value2.ARangeValue,
                BRangeValue = value1.BRangeValue + value2.BRangeValue,
                CRangeValue = value1.CRangeValue + value2.CRangeValue,
                DRangeValue = value1.DRangeValue + value2.DRangeValue,
            };
        }

        /// <summary>
        /// Subtracts value2's ranges from value1's pairwise, keeping value1's Id.
        /// </summary>
        public static CarbonValue operator -(CarbonValue value1, CarbonValue value2)
        {
            return new CarbonValue(value1)
            {
                CostRangeValue = value1.CostRangeValue - value2.CostRangeValue,
                MpgCostRangeValue = value1.MpgCostRangeValue -
                                    value2.MpgCostRangeValue,
                Co2EmbodiedRangeValue = value1.Co2EmbodiedRangeValue -
                                        value2.Co2EmbodiedRangeValue,
                Co2SequesteredRangeValue = value1.Co2SequesteredRangeValue -
                                           value2.Co2SequesteredRangeValue,
                WeightRangeValue = value1.WeightRangeValue -
                                   value2.WeightRangeValue,
                ARangeValue = value1.ARangeValue - value2.ARangeValue,
                BRangeValue = value1.BRangeValue - value2.BRangeValue,
                CRangeValue = value1.CRangeValue - value2.CRangeValue,
                DRangeValue = value1.DRangeValue - value2.DRangeValue,
            };
        }
    }
}
