namespace JalleZa.Api
{
    using System = global::System;
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class CalculationGroupComponent : System.ComponentModel.INotifyPropertyChanged
    {
        private int _id;
        private System.Guid _objectId;
        private string _expression;
        private double _quantity;
        private string _overrideName;
        private string _comment;
        private int _calculationGroupId;
        private CalculationGroup _calculationGroup;
        private Calculation _calculation;
        private int _componentId;
        private int _calculationId;
        private Component _component;
        private System.Collections.ObjectModel.ObservableCollection<System.Guid> _scenarios;
        private int _ordinal;
        private bool _suppressed;
        private RangeValue _costRangeValue;
        private RangeValue _mpgCostRangeValue;
        private RangeValue _co2EmbodiedRangeValue;
        private RangeValue _co2SequesteredRangeValue;
        private RangeValue _weightRangeValue;
        private RangeValue _aRangeValue;
        private RangeValue _bRangeValue;
        private RangeValue _cRangeValue;
        private RangeValue _dRangeValue;
        private RangeValue _biogenicRangeA;
        private RangeValue _biogenicRangeB;
        private RangeValue _biogenicRangeC;
        private RangeValue _biogenicRangeD;
        private RangeValue _mkiRangeA;
        private RangeValue _mkiRangeB;
        private RangeValue _mkiRangeC;
        private RangeValue _mkiRangeD;
        private int _projectId;
        [Newtonsoft.Json.JsonProperty("Id", Required = Newtonsoft.Json.Required.Always)]
        public int Id
        {
            get
            {
                return _id;
            }
            set
            {
                if (_id != value)
                {
                    _id = value;
                    RaisePropertyChanged();
                }
            }
        }
        [Newtonsoft.Json.JsonProperty("ObjectId", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public System.Guid ObjectId
        {
            get
            {
                return _objectId;
            }
            set
            {
                if (_objectId != value)
                {
                    _objectId = value;
                    RaisePropertyChanged();
                }
            }
        }
        [Newtonsoft.Json.JsonProperty("Expression", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Expression
        {
            get
            {
                return _expression;
            }
            set
            {
                if (_expression != value)
                {
                    _expression = value;
                    RaisePropertyChanged();
                }
            }
        }
        [Newtonsoft.Json.JsonProperty("Quantity", Required = Newtonsoft.Json.Required.Always)]
        public double Quantity
        {
            get
            {
                return _quantity;
            }
            set
            {
                if (_quantity != value)
                {
                    _quantity = value;
                    RaisePropertyChanged();
                }
            }
        }
        [Newtonsoft.Json.JsonProperty("OverrideName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string OverrideName
        {
            get
            {
                return _overrideName;
            }
            set
            {
                if (_overrideName != value)
                {
                    _overrideName = value;
                    RaisePropertyChanged();
                }
            }
        }
        [Newtonsoft.Json.JsonProperty("Comment", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Comment
        {
            get
            {
                return _comment;
            }
            set
            {
                if (_comment != value)
                {
                    _comment = value;
                    RaisePropertyChanged();
                }
            }
        }
        [Newtonsoft.Json.JsonProperty("CalculationGroupId", Required = Newtonsoft.Json.Required.Always)]
        public int CalculationGroupId
        {
            get
            {
                return _calculationGroupId;
            }
            set
            {
                if (_calculationGroupId != value)
                {
                    _calculationGroupId = value;
                    RaisePropertyChanged();
                }
            }
        }
        [Newtonsoft.Json.JsonProperty("CalculationGroup", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public CalculationGroup CalculationGroup
        {
            get
            {
                return _calculationGroup;
            }
            set
            {
                if (_calculationGroup != value)
                {
                    _calculationGroup = value;
                    RaisePropertyChanged();
                }
            }
        }
        [Newtonsoft.Json.JsonProperty("Calculation", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Calculation Calculation
        {
            get
            {
                return _calculation;
            }
            set
            {
                if (_calculation != value)
                {
                    _calculation = value;
                    RaisePropertyChanged();
                }
            }
        }
        [Newtonsoft.Json.JsonProperty("ComponentId", Required = Newtonsoft.Json.Required.Always)]
        public int ComponentId
        {
            get
            {
                return _componentId;
            }
            set
            {
                if (_componentId != value)
                {
                    _componentId = value;
                    RaisePropertyChanged();
                }
            }
        }
        [Newtonsoft.Json.JsonProperty("CalculationId", Required = Newtonsoft.Json.Required.Always)]
        public int CalculationId
        {
            get
            {
                return _calculationId;
            }
            set
            {
                if (_calculationId != value)
                {
                    _calculationId = value;
                    RaisePropertyChanged();
                }
            }
        }
        [Newtonsoft.Json.JsonProperty("Component", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Component Component
        {
            get
            {
                return _component;
            }
            set
            {
                if (_component != value)
                {
                    _component = value;
                    RaisePropertyChanged();
                }
            }
        }
        [Newtonsoft.Json.JsonProperty("Scenarios", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.ObjectModel.ObservableCollection<System.Guid> Scenarios
        {
            get
            {
                return _scenarios;
            }
            set
            {
                if (_scenarios != value)
                {
                    _scenarios = value;
                    RaisePropertyChanged();
                }
            }
        }
        [Newtonsoft.Json.JsonProperty("Ordinal", Required = Newtonsoft.Json.Required.Always)]
        public int Ordinal
        {
            get
            {
                return _ordinal;
            }
            set
            {
                if (_ordinal != value)
                {
                    _ordinal = value;
                    RaisePropertyChanged();
                }
            }
        }
        [Newtonsoft.Json.JsonProperty("Suppressed", Required = Newtonsoft.Json.Required.Always)]
        public bool Suppressed
        {
            get
            {
                return _suppressed;
            }
            set
            {
                if (_suppressed != value)
                {
                    _suppressed = value;
                    RaisePropertyChanged();
                }
            }
        }
        [Newtonsoft.Json.JsonProperty("CostRangeValue", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public RangeValue CostRangeValue
        {
            get
            {
                return _costRangeValue;
            }
            set
            {
                if (_costRangeValue != value)
                {
                    _costRangeValue = value;
                    RaisePropertyChanged();
                }
            }
        }
        [Newtonsoft.Json.JsonProperty("MpgCostRangeValue", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public RangeValue MpgCostRangeValue
        {
            get
            {
                return _mpgCostRangeValue;
            }
            set
            {
                if (_mpgCostRangeValue != value)
                {
                    _mpgCostRangeValue = value;
                    RaisePropertyChanged();
                }
            }
        }
        [Newtonsoft.Json.JsonProperty("Co2EmbodiedRangeValue", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public RangeValue Co2EmbodiedRangeValue
        {
            get
            {
                return _co2EmbodiedRangeValue;
            }
            set
            {
                if (_co2EmbodiedRangeValue != value)
                {
                    _co2EmbodiedRangeValue = value;
                    RaisePropertyChanged();
                }
            }
        }
        [Newtonsoft.Json.JsonProperty("Co2SequesteredRangeValue", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public RangeValue Co2SequesteredRangeValue
        {
            get
            {
                return _co2SequesteredRangeValue;
            }
            set
            {
                if (_co2SequesteredRangeValue != value)
                {
                    _co2SequesteredRangeValue = value;
                    RaisePropertyChanged();
                }
            }
        }
        [Newtonsoft.Json.JsonProperty("WeightRangeValue", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public RangeValue WeightRangeValue
        {
            get
            {
                return _weightRangeValue;
            }
            set
            {
                if (_weightRangeValue != value)
                {
                    _weightRangeValue = value;
                    RaisePropertyChanged();
                }
            }
        }
        [Newtonsoft.Json.JsonProperty("ARangeValue", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public RangeValue ARangeValue
        {
            get
            {
                return _aRangeValue;
            }
            set
            {
                if (_aRangeValue != value)
                {
                    _aRangeValue = value;
                    RaisePropertyChanged();
                }
            }
        }
        [Newtonsoft.Json.JsonProperty("BRangeValue", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public RangeValue BRangeValue
        {
            get
            {
                return _bRangeValue;
            }
            set
            {
                if (_bRangeValue != value)
                {
                    _bRangeValue = value;
                    RaisePropertyChanged();
                }
            }
        }
        [Newtonsoft.Json.JsonProperty("CRangeValue", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public RangeValue CRangeValue
        {
            get
            {
                return _cRangeValue;
            }
            set
            {
                if (_cRangeValue != value)
                {
                    _cRangeValue = value;
                    RaisePropertyChanged();
                }
            }
        }
        [Newtonsoft.Json.JsonProperty("DRangeValue", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public RangeValue DRangeValue
        {
            get
            {
                return _dRangeValue;
            }
            set
            {
                if (_dRangeValue != value)
                {
                    _dRangeValue = value;
                    RaisePropertyChanged();
                }
            }
        }
        [Newtonsoft.Json.JsonProperty("BiogenicRangeA", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public RangeValue BiogenicRangeA
        {
            get
            {
                return _biogenicRangeA;
            }
            set
            {
                if (_biogenicRangeA != value)
                {
                    _biogenicRangeA = value;
                    RaisePropertyChanged();
                }
            }
        }
        [Newtonsoft.Json.JsonProperty("BiogenicRangeB", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public RangeValue BiogenicRangeB
        {
            get
            {
                return _biogenicRangeB;
            }
            set
            {
                if (_biogenicRangeB != value)
                {
                    _biogenicRangeB = value;
                    RaisePropertyChanged();
                }
            }
        }
        [Newtonsoft.Json.JsonProperty("BiogenicRangeC", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public RangeValue BiogenicRangeC
        {
            get
            {
                return _biogenicRangeC;
            }
            set
            {
                if (_biogenicRangeC != value)
                {
                    _biogenicRangeC = value;
                    RaisePropertyChanged();
                }
            }
        }
        [Newtonsoft.Json.JsonProperty("BiogenicRangeD", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public RangeValue BiogenicRangeD
        {
            get
            {
                return _biogenicRangeD;
            }
            set
            {
                if (_biogenicRangeD != value)
                {
                    _biogenicRangeD = value;
                    RaisePropertyChanged();
                }
            }
        }
        [Newtonsoft.Json.JsonProperty("MkiRangeA", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public RangeValue MkiRangeA
        {
            get
            {
                return _mkiRangeA;
            }
            set
            {
                if (_mkiRangeA != value)
                {
                    _mkiRangeA = value;
                    RaisePropertyChanged();
                }
            }
        }
        [Newtonsoft.Json.JsonProperty("MkiRangeB", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public RangeValue MkiRangeB
        {
            get
            {
                return _mkiRangeB;
            }
            set
            {
                if (_mkiRangeB != value)
                {
                    _mkiRangeB = value;
                    RaisePropertyChanged();
                }
            }
        }
        [Newtonsoft.Json.JsonProperty("MkiRangeC", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public RangeValue MkiRangeC
        {
            get
            {
                return _mkiRangeC;
            }
            set
            {
                if (_mkiRangeC != value)
                {
                    _mkiRangeC = value;
                    RaisePropertyChanged();
                }
            }
        }
        [Newtonsoft.Json.JsonProperty("MkiRangeD", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public RangeValue MkiRangeD
        {
            get
            {
                return _mkiRangeD;
            }
            set
            {
                if (_mkiRangeD != value)
                {
                    _mkiRangeD = value;
                    RaisePropertyChanged();
                }
            }
        }
        [Newtonsoft.Json.JsonProperty("ProjectId", Required = Newtonsoft.Json.Required.Always)]
        public int ProjectId
        {
            get
            {
                return _projectId;
            }
            set
            {
                if (_projectId != value)
                {
                    _projectId = value;
                    RaisePropertyChanged();
                }
            }
        }
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
        }
        
        public static CalculationGroupComponent FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<CalculationGroupComponent>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected virtual void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberNameAttribute] string propertyName = null)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}
