namespace JalleZa.Api {
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public partial class RangeValue : System.ComponentModel.INotifyPropertyChanged
    {
        private double _min;
        private double _max;

        [Newtonsoft.Json.JsonProperty("Min", Required = Newtonsoft.Json.Required.Always)]
        public double Min {
            get {
                return _min;
            }
            set {
                if (_min != value)
                {
                    _min = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("Max", Required = Newtonsoft.Json.Required.Always)]
        public double Max {
            get {
                return _max;
            }
            set {
                if (_max != value)
                {
                    _max = value;
                    RaisePropertyChanged();
                }
            }
        }

        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
        }

        public static RangeValue FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<RangeValue>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null) {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }

    public partial class RangeValue
    {
        public RangeValue() { }

        public RangeValue(double min, double max)
        {
            Min = min;
            Max = max;
        }

        public RangeValue(RangeValue rangeValue)
        {
            Min = rangeValue.Min;
            Max = rangeValue.Max;
        }

        public static RangeValue FromBounds(System.Collections.Generic.IEnumerable<RangeValue> ranges)
        {
            var result = default(RangeValue);

            foreach (var rangeValue in ranges)
                if (rangeValue != null)
                    if (result == null)
                    {
                        result = new RangeValue(rangeValue);
                    }
                    else
                    {
                        result.Min = System.Math.Min(rangeValue.Min, result.Min);
                        result.Max = System.Math.Max(rangeValue.Max, result.Max);
                    }

            return result ?? new RangeValue();
        }

        public static RangeValue operator +(RangeValue rangeValueA, RangeValue rangeValueB)
            => new RangeValue
            {
                Min = rangeValueA.Min + rangeValueB.Min,
                Max = rangeValueA.Max + rangeValueB.Max
            };

        public static RangeValue operator -(RangeValue rangeValueA, RangeValue rangeValueB)
            => new RangeValue
            {
                Min = rangeValueA.Min - rangeValueB.Min,
                Max = rangeValueA.Max - rangeValueB.Max
            };

        public static RangeValue operator /(RangeValue rangeValueA, RangeValue rangeValueB)
            => new RangeValue
            {
                Min = rangeValueA.Min / rangeValueB.Min,
                Max = rangeValueA.Max / rangeValueB.Max
            };

        public static RangeValue operator *(RangeValue rangeValueA, RangeValue rangeValueB)
            => new RangeValue
            {
                Min = rangeValueA.Min * rangeValueB.Min,
                Max = rangeValueA.Max * rangeValueB.Max
            };

        public static RangeValue operator /(RangeValue rangeValueA, double num)
        {
            if ((System.Math.Abs(num) < double.Epsilon))
                return new RangeValue();

            return new RangeValue
            {
                Min = rangeValueA.Min / num,
                Max = rangeValueA.Max / num
            };
        }

        public static RangeValue operator /(double num, RangeValue rangeValueA)
            => new RangeValue
            {
                Min = num / rangeValueA.Min,
                Max = num / rangeValueA.Max
            };

        public static RangeValue operator *(RangeValue rangeValueA, double num)
        {
            if (rangeValueA == null)
                return null;

            return new RangeValue
            {
                Min = rangeValueA.Min * num,
                Max = rangeValueA.Max * num
            };
        }

        public static RangeValue operator *(double num, RangeValue rangeValueA)
            => new RangeValue
            {
                Min = num * rangeValueA.Min,
                Max = num * rangeValueA.Max
            };

        public static RangeValue operator +(RangeValue rangeValueA, double num)
            => new RangeValue
            {
                Min = rangeValueA.Min + num,
                Max = rangeValueA.Max + num
            };

        public static RangeValue operator +(double num, RangeValue rangeValueA)
            => new RangeValue
            {
                Min = num + rangeValueA.Min,
                Max = num + rangeValueA.Max
            };

        public static RangeValue operator -(RangeValue rangeValueA, double num)
            => new RangeValue
            {
                Min = rangeValueA.Min - num,
                Max = rangeValueA.Max - num
            };

        public static RangeValue operator -(double num, RangeValue rangeValueA)
            => new RangeValue
            {
                Min = num - rangeValueA.Min,
                Max = num - rangeValueA.Max
            };

        public static RangeValue operator ^(RangeValue rangeValueA, double num)
        {
            return new RangeValue
            {
                Min = System.Math.Pow(rangeValueA.Min, num),
                Max = System.Math.Pow(rangeValueA.Max, num)
            };
        }

        public RangeValue Round(int decimals = 0)
        {
            var factor = System.Math.Pow(10, -decimals);

            var result = new RangeValue(this);
            result.Min = System.Math.Round(result.Min / factor) * factor;
            result.Max = System.Math.Round(result.Max / factor) * factor;

            return result;
        }

        public RangeValue Ceil(int decimals = 0)
        {
            var factor = System.Math.Pow(10, -decimals);

            var result = new RangeValue(this);
            result.Min = System.Math.Ceiling(result.Min / factor) * factor;
            result.Max = System.Math.Ceiling(result.Max / factor) * factor;

            return result;
        }

        public RangeValue Floor(int decimals = 0)
        {
            var factor = System.Math.Pow(10, -decimals);

            var result = new RangeValue(this);
            result.Min = System.Math.Floor(result.Min / factor) * factor;
            result.Max = System.Math.Floor(result.Max / factor) * factor;

            return result;
        }

        public override string ToString() => ToString(2);

        public string ToString(int decimals)
        {
            var format = "0." + new string('#', decimals);

            if (System.Math.Abs(this.Min - this.Max) < 0.01)
                return this.Min.ToString(format);
            else
                return $"{this.Min.ToString(format)} - {this.Max.ToString(format)}";
        }

        public static RangeValue Sum(System.Collections.Generic.IEnumerable<RangeValue> rangeValues)
        {
            var result = default(RangeValue);

            foreach (var rangeValue in rangeValues)
                if (rangeValue != null)
                    if (result == null)
                        result = new RangeValue(rangeValue);
                    else result += rangeValue;

            return result ?? new RangeValue();
        }
    }
}
