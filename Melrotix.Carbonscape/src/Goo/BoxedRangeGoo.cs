/*
 * Wraps a RangeValue so it can travel along Grasshopper wires and convert to and from common
 * types. CastFrom tries four sources in order: another RangeValue, an interval, slash-separated
 * text of two or four numbers, and a single number. CastTo offers the midpoint as a number, the
 * range itself, intervals and text. The IConvertible members also reduce the range to the midpoint
 * of Min and Max for numeric targets.
 */
using System;
using JalleZa.Api;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Melrotix.Carbonscape.Common;
using Rhino;
using Rhino.Geometry;

namespace Melrotix.Carbonscape.Goo
{
    public class BoxedRangeGoo : BaseGoo<RangeValue>, IConvertible
    {
        public override IGH_Goo Duplicate(RangeValue oldValue)
        {
            return new BoxedRangeGoo() { Value = new RangeValue(oldValue) };
        }

        public override string ToString()
        {
            // Uses the distance display precision of the active Rhino document, and falls back to
            // 3 decimals when no document is open.
            var precision = RhinoDoc.ActiveDoc?.DistanceDisplayPrecision ?? 3;
            return Value.ToString(precision);
        }

        public override string TypeName => BoxedRangeConfig.Name;

        public override string TypeDescription => "A double range with min, low, high, max";

        public override bool CastFrom(object source)
        {
            // A null source never casts.
            if (source == null) { return false; }

            // From: RangeValue
            if (source is RangeValue rangeValue)
            {
                Value = new RangeValue(rangeValue);
                return true;
            }

            // From: GH_Interval
            if (source is GH_Interval valueGhInterval)
            {
                // An interval supplies only Min and Max, so any other field keeps the default of a
                // new RangeValue.
                Value = new RangeValue(valueGhInterval.Value.Min, valueGhInterval.Value.Max);
                return true;
            }

            // From: GH_String
            if (GH_Convert.ToString(source, out var valueString, GH_Conversion.Both))
            {
                // For "1/2/3/4" there are four parts, and only the first and last become Min 1 and
                // Max 4; the middle two are ignored. For "1/4" the result is Min 1 and Max 4.
                var parts =  valueString.Split('/');
                if (parts.Length == 4)
                {
                    var range = new RangeValue();
                    var ghNum = new GH_Number(0);
                    // A part that fails to parse leaves its bound unset, but the cast still
                    // returns true.
                    if(GH_Convert.ToGHNumber(parts[0], GH_Conversion.Both, ref ghNum))
                        range.Min = ghNum.Value;
                    if(GH_Convert.ToGHNumber(parts[3], GH_Conversion.Both, ref ghNum))
                        range.Max = ghNum.Value;
                    Value = range;
                    return true;
                }
                else if (parts.Length == 2)
                {
                    var range = new RangeValue();
                    var ghNum = new GH_Number(0);
                    if(GH_Convert.ToGHNumber(parts[0], GH_Conversion.Both, ref ghNum))
                        range.Min = ghNum.Value;
                    if(GH_Convert.ToGHNumber(parts[1], GH_Conversion.Both, ref ghNum))
                        range.Max = ghNum.Value;
                    Value = range;
                    return true;
                }
            }
            
            // From: GH_Number
            GH_Number valueGhNumber = null;
            // A plain number becomes a zero-width range. For example, 5 gives Min 5 and Max 5.
            if (GH_Convert.ToGHNumber(source, GH_Conversion.Both, ref valueGhNumber))
            {
                Value = new RangeValue(valueGhNumber.Value, valueGhNumber.Value);
                return true;
            }
            // Any other source goes to the base class conversion.
            return base.CastFrom(source);
        }
        public override bool CastTo<TQ>(ref TQ target)
        {
            try {
                // To: Double
                if (typeof(TQ).IsAssignableFrom(typeof(GH_Number)))
                {
                    // For example, Min 2 and Max 6 give 4.
                    target = (TQ) (object) new GH_Number((Value.Min + Value.Max)/2.0);
                    return true;
                }
                // To: RangeValue
                if (typeof(TQ).IsAssignableFrom(typeof(RangeValue)))
                {
                    // The target receives the held instance, not a new one.
                    target = (TQ) (object) Value;
                    return true;
                }

                // To: Interval
                if(typeof(TQ).IsAssignableFrom(typeof(GH_Interval)))
                {
                    target = (TQ) (object) new GH_Interval(new Interval(Value.Min, Value.Max));
                    return true;
                }
                if(typeof(TQ).IsAssignableFrom(typeof(Interval)))
                {
                    target = (TQ) (object) new Interval(Value.Min, Value.Max);
                    return true;
                }
                if (typeof(TQ).IsAssignableFrom(typeof(string)))
                {
                    // Uses the parameterless RangeValue.ToString, not the precision overload that
                    // this goo's own ToString uses.
                    target = (TQ) (object) Value.ToString();
                    return true;
                }
                if (typeof(TQ).IsAssignableFrom(typeof(GH_String)))
                {
                    target = (TQ) (object) new GH_String(Value.ToString());
                    return true;
                }

                return false;
            } catch (Exception) {
                throw;
            }
        }
        
        /// <summary>
        /// Scripts receive the RangeValue itself.
        /// </summary>
        public override object ScriptVariable() { return Value; }

        public TypeCode GetTypeCode() { return TypeCode.Object; }
        /// <summary>
        /// Reports IsValid instead of testing a number.
        /// </summary>
        public bool ToBoolean(IFormatProvider provider) { return IsValid; }
        public char ToChar(IFormatProvider provider) { return (char) 0; }
        public sbyte ToSByte(IFormatProvider provider) { return (sbyte) 0; }
        public byte ToByte(IFormatProvider provider) { return System.Convert.ToByte(Mid); }
        /// <summary>
        /// Mid is the mean of Min and Max and feeds the integral, float and decimal conversions
        /// below. For integral types, Convert rounds to the nearest integer with halves going to
        /// even, so 2.5 gives 2. It throws OverflowException when the midpoint is out of range,
        /// such as a negative Mid for ToByte.
        /// </summary>
        public double Mid => (Value.Min + Value.Max) / 2.0;
        public short ToInt16(IFormatProvider provider) { return System.Convert.ToInt16(Mid); }
        public ushort ToUInt16(IFormatProvider provider) { return System.Convert.ToUInt16(Mid); }
        public int ToInt32(IFormatProvider provider) { return System.Convert.ToInt32(Mid); }
        public uint ToUInt32(IFormatProvider provider) { return System.Convert.ToUInt32(Mid); }
        public long ToInt64(IFormatProvider provider) { return System.Convert.ToInt64(Mid); }
        public ulong ToUInt64(IFormatProvider provider) { return System.Convert.ToUInt64(Mid); }
        public float ToSingle(IFormatProvider provider) { return System.Convert.ToSingle(Mid); }
        public double ToDouble(IFormatProvider provider) { return (Value.Min + Value.Max) / 2.0; }
        public decimal ToDecimal(IFormatProvider provider) { return System.Convert.ToDecimal(Mid); }
        public DateTime ToDateTime(IFormatProvider provider) { return new DateTime(); }
        public string ToString(IFormatProvider provider) { return ToString(); }
        public object ToType(Type conversionType, IFormatProvider provider) { return null; }
    }
}
