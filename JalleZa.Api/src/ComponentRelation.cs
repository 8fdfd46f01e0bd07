namespace JalleZa.Api {
    using System = global::System;

    /// <summary>
    /// A ComponentRelation can be an instance of a child Component, any kind of list of Components or any Component with a bill of material, as opposed to the actual Component which can be used only once in a BOM.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class ComponentRelation : System.ComponentModel.INotifyPropertyChanged
    {
        private int _id;
        private int _projectId;
        private System.Guid _objectId;
        private double _quantity;
        private string _expression;
        private string _overrideName;
        private string _overrideSpecification;
        private string _comment;
        private int _parentComponentId;
        private int _childComponentId;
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
        private int _ordinal;

        [Newtonsoft.Json.JsonProperty("Id", Required = Newtonsoft.Json.Required.Always)]
        public int Id {
            get {
                return _id;
            }
            set {
                if (_id != value)
                {
                    _id = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("ProjectId", Required = Newtonsoft.Json.Required.Always)]
        public int ProjectId {
            get {
                return _projectId;
            }
            set {
                if (_projectId != value)
                {
                    _projectId = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("ObjectId", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public System.Guid ObjectId {
            get {
                return _objectId;
            }
            set {
                if (_objectId != value)
                {
                    _objectId = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("Quantity", Required = Newtonsoft.Json.Required.Always)]
        public double Quantity {
            get {
                return _quantity;
            }
            set {
                if (_quantity != value)
                {
                    _quantity = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Quantities can be defined by mathematical expressions using data of the Project, where the @ denotes the value of an Indicator (similar like in Excel). The Project needs to provide the referenced Indicators.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Expression", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Expression {
            get {
                return _expression;
            }
            set {
                if (_expression != value)
                {
                    _expression = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// ComponentRelation-specific override of the name of the child Component
        /// </summary>
        [Newtonsoft.Json.JsonProperty("OverrideName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string OverrideName {
            get {
                return _overrideName;
            }
            set {
                if (_overrideName != value)
                {
                    _overrideName = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// ComponentRelation-specific override of the specification of the child Component
        /// </summary>
        [Newtonsoft.Json.JsonProperty("OverrideSpecification", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string OverrideSpecification {
            get {
                return _overrideSpecification;
            }
            set {
                if (_overrideSpecification != value)
                {
                    _overrideSpecification = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Quantity specification or other commentary needed to understand the calculation result of the Quantity field.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Comment", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Comment {
            get {
                return _comment;
            }
            set {
                if (_comment != value)
                {
                    _comment = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Component in which BOM this relation appears
        /// </summary>
        [Newtonsoft.Json.JsonProperty("ParentComponentId", Required = Newtonsoft.Json.Required.Always)]
        public int ParentComponentId {
            get {
                return _parentComponentId;
            }
            set {
                if (_parentComponentId != value)
                {
                    _parentComponentId = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Component part of this BOM
        /// </summary>
        [Newtonsoft.Json.JsonProperty("ChildComponentId", Required = Newtonsoft.Json.Required.Always)]
        public int ChildComponentId {
            get {
                return _childComponentId;
            }
            set {
                if (_childComponentId != value)
                {
                    _childComponentId = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("CostRangeValue", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public RangeValue CostRangeValue {
            get {
                return _costRangeValue;
            }
            set {
                if (_costRangeValue != value)
                {
                    _costRangeValue = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("MpgCostRangeValue", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public RangeValue MpgCostRangeValue {
            get {
                return _mpgCostRangeValue;
            }
            set {
                if (_mpgCostRangeValue != value)
                {
                    _mpgCostRangeValue = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("Co2EmbodiedRangeValue", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public RangeValue Co2EmbodiedRangeValue {
            get {
                return _co2EmbodiedRangeValue;
            }
            set {
                if (_co2EmbodiedRangeValue != value)
                {
                    _co2EmbodiedRangeValue = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("Co2SequesteredRangeValue", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public RangeValue Co2SequesteredRangeValue {
            get {
                return _co2SequesteredRangeValue;
            }
            set {
                if (_co2SequesteredRangeValue != value)
                {
                    _co2SequesteredRangeValue = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("WeightRangeValue", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public RangeValue WeightRangeValue {
            get {
                return _weightRangeValue;
            }
            set {
                if (_weightRangeValue != value)
                {
                    _weightRangeValue = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("ARangeValue", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public RangeValue ARangeValue {
            get {
                return _aRangeValue;
            }
            set {
                if (_aRangeValue != value)
                {
                    _aRangeValue = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("BRangeValue", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public RangeValue BRangeValue {
            get {
                return _bRangeValue;
            }
            set {
                if (_bRangeValue != value)
                {
                    _bRangeValue = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("CRangeValue", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public RangeValue CRangeValue {
            get {
                return _cRangeValue;
            }
            set {
                if (_cRangeValue != value)
                {
                    _cRangeValue = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("DRangeValue", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public RangeValue DRangeValue {
            get {
                return _dRangeValue;
            }
            set {
                if (_dRangeValue != value)
                {
                    _dRangeValue = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("BiogenicRangeA", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public RangeValue BiogenicRangeA {
            get {
                return _biogenicRangeA;
            }
            set {
                if (_biogenicRangeA != value)
                {
                    _biogenicRangeA = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("BiogenicRangeB", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public RangeValue BiogenicRangeB {
            get {
                return _biogenicRangeB;
            }
            set {
                if (_biogenicRangeB != value)
                {
                    _biogenicRangeB = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("BiogenicRangeC", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public RangeValue BiogenicRangeC {
            get {
                return _biogenicRangeC;
            }
            set {
                if (_biogenicRangeC != value)
                {
                    _biogenicRangeC = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("BiogenicRangeD", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public RangeValue BiogenicRangeD {
            get {
                return _biogenicRangeD;
            }
            set {
                if (_biogenicRangeD != value)
                {
                    _biogenicRangeD = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("MkiRangeA", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public RangeValue MkiRangeA {
            get {
                return _mkiRangeA;
            }
            set {
                if (_mkiRangeA != value)
                {
                    _mkiRangeA = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("MkiRangeB", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public RangeValue MkiRangeB {
            get {
                return _mkiRangeB;
            }
            set {
                if (_mkiRangeB != value)
                {
                    _mkiRangeB = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("MkiRangeC", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public RangeValue MkiRangeC {
            get {
                return _mkiRangeC;
            }
            set {
                if (_mkiRangeC != value)
                {
                    _mkiRangeC = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("MkiRangeD", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public RangeValue MkiRangeD {
            get {
                return _mkiRangeD;
            }
            set {
                if (_mkiRangeD != value)
                {
                    _mkiRangeD = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("Ordinal", Required = Newtonsoft.Json.Required.Always)]
        public int Ordinal {
            get {
                return _ordinal;
            }
            set {
                if (_ordinal != value)
                {
                    _ordinal = value;
                    RaisePropertyChanged();
                }
            }
        }

        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
        }

        public static ComponentRelation FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ComponentRelation>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null) {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}
