namespace JalleZa.Api
{
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class CalculationGroup : System.ComponentModel.INotifyPropertyChanged
    {
        private double _replacementFactor;
        private int _id;
        private System.Guid _objectId;
        private int _calculationId;
        private bool _isComparison;
        private string? _modelingAssumptions;
        private string? _internalComment;
        private int? _parentId;
        private System.Collections.ObjectModel.ObservableCollection<CalculationGroupComponent?>? _components;
        private System.Collections.ObjectModel.ObservableCollection<CalculationGroup?>? _groups;
        private CalculationGroup? _parent;
        private Calculation? _calculation;
        private string? _name;
        private int _ordinal;
        private int? _lifespan;
        private RangeValue? _costRangeValue;
        private RangeValue? _mpgCostRangeValue;
        private RangeValue? _co2EmbodiedRangeValue;
        private RangeValue? _co2SequesteredRangeValue;
        private RangeValue? _weightRangeValue;
        private RangeValue? _aRangeValue;
        private RangeValue? _bRangeValue;
        private RangeValue? _cRangeValue;
        private RangeValue? _dRangeValue;
        private RangeValue? _biogenicRangeA;
        private RangeValue? _biogenicRangeB;
        private RangeValue? _biogenicRangeC;
        private RangeValue? _biogenicRangeD;
        private RangeValue? _mkiRangeA;
        private RangeValue? _mkiRangeB;
        private RangeValue? _mkiRangeC;
        private RangeValue? _mkiRangeD;
        private int _projectId;

        [Newtonsoft.Json.JsonProperty("ReplacementFactor", Required = Newtonsoft.Json.Required.Always)]
        public double ReplacementFactor
        {
            get
            {
                return _replacementFactor;
            }

            set
            {
                if (_replacementFactor != value)
                {
                    _replacementFactor = value;
                    RaisePropertyChanged();
                }
            }
        }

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

        [Newtonsoft.Json.JsonProperty("IsComparison", Required = Newtonsoft.Json.Required.Always)]
        public bool IsComparison
        {
            get
            {
                return _isComparison;
            }

            set
            {
                if (_isComparison != value)
                {
                    _isComparison = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("ModelingAssumptions", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? ModelingAssumptions
        {
            get
            {
                return _modelingAssumptions;
            }

            set
            {
                if (_modelingAssumptions != value)
                {
                    _modelingAssumptions = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("InternalComment", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? InternalComment
        {
            get
            {
                return _internalComment;
            }

            set
            {
                if (_internalComment != value)
                {
                    _internalComment = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("ParentId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? ParentId
        {
            get
            {
                return _parentId;
            }

            set
            {
                if (_parentId != value)
                {
                    _parentId = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("Components", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.ObjectModel.ObservableCollection<CalculationGroupComponent?>? Components
        {
            get
            {
                return _components;
            }

            set
            {
                if (_components != value)
                {
                    _components = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("Groups", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.ObjectModel.ObservableCollection<CalculationGroup?>? Groups
        {
            get
            {
                return _groups;
            }

            set
            {
                if (_groups != value)
                {
                    _groups = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("Parent", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public CalculationGroup? Parent
        {
            get
            {
                return _parent;
            }

            set
            {
                if (_parent != value)
                {
                    _parent = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("Calculation", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Calculation? Calculation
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

        [Newtonsoft.Json.JsonProperty("Name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? Name
        {
            get
            {
                return _name;
            }

            set
            {
                if (_name != value)
                {
                    _name = value;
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

        [Newtonsoft.Json.JsonProperty("Lifespan", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? Lifespan
        {
            get
            {
                return _lifespan;
            }

            set
            {
                if (_lifespan != value)
                {
                    _lifespan = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("CostRangeValue", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public RangeValue? CostRangeValue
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
        public RangeValue? MpgCostRangeValue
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
        public RangeValue? Co2EmbodiedRangeValue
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
        public RangeValue? Co2SequesteredRangeValue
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
        public RangeValue? WeightRangeValue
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
        public RangeValue? ARangeValue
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
        public RangeValue? BRangeValue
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
        public RangeValue? CRangeValue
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
        public RangeValue? DRangeValue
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
        public RangeValue? BiogenicRangeA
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
        public RangeValue? BiogenicRangeB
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
        public RangeValue? BiogenicRangeC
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
        public RangeValue? BiogenicRangeD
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
        public RangeValue? MkiRangeA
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
        public RangeValue? MkiRangeB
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
        public RangeValue? MkiRangeC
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
        public RangeValue? MkiRangeD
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

        public static CalculationGroup FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<CalculationGroup>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }

        public event System.ComponentModel.PropertyChangedEventHandler? PropertyChanged;

        protected virtual void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string? propertyName = null)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}
