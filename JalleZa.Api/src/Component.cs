namespace JalleZa.Api
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
	public class Component : System.ComponentModel.INotifyPropertyChanged, IRangeComputable
	{
        private int _id;
        private System.Guid _objectId;
        private string _name;
        private System.Guid _okobaudatId;
        private string _specification;
        private string _description;
        private string _keywords;
        private string _internalComment;
        private bool _isFavorite;
        private StatusEnum _status;
        private int _projectId;
        private int? _folderId;
        private string _folderPath;
        private ComponentTypeEnum _type;
        private string _componentUnit;
        private double _componentUnitQuantity;
        private ComponentUnitTypeEnum _componentUnitType;
        private string _unitDescription;
        private string _source;
        private string _sourceUrl;
        private double _cost;
        private double _mpgCost;
        private double _cO2Sequestered;
        private double _cO2A;
        private double _cO2B;
        private double _cO2C;
        private double _cO2D;
        private double _biogenicA;
        private double _biogenicB;
        private double _biogenicC;
        private double _biogenicD;
        private double _mkiA;
        private double _mkiB;
        private double _mkiC;
        private double _mkiD;
        private double _cO2Embodied;
        private double _weight;
        private double _volume;
        private double? _lambda;
        private int _lifetime;
        private string _author;
        private QualityEnum _quality;
        private System.DateTime _createdAt;
        private System.DateTime _updatedAt;
        private System.Collections.ObjectModel.ObservableCollection<ComponentRelation> _children;
        private System.Collections.ObjectModel.ObservableCollection<CalculationGroupComponent> _calculationGroupComponents;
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
        private System.Collections.ObjectModel.ObservableCollection<ComponentAttachment> _attachments;
        private System.Collections.ObjectModel.ObservableCollection<ComponentUsage> _componentUsedIn;
        private System.Collections.ObjectModel.ObservableCollection<ComponentUsage> _componentDependencies;
        private string _materialCategory;
        private string _nmdId;
        private string _okobaudatScenario;

        [Newtonsoft.Json.JsonProperty("Id", Required = Newtonsoft.Json.Required.Always)]
        public int Id
        {
            get { return _id; }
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
            get { return _objectId; }
            set 
            { 
                if (_objectId != value)
                {
                    _objectId = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("Name", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public string Name
        {
            get { return _name; }
            set 
            { 
                if (_name != value)
                {
                    _name = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("OkobaudatId", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public System.Guid OkobaudatId
        {
            get { return _okobaudatId; }
            set 
            { 
                if (_okobaudatId != value)
                {
                    _okobaudatId = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("Specification", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public string Specification
        {
            get { return _specification; }
            set 
            { 
                if (_specification != value)
                {
                    _specification = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("Description", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public string Description
        {
            get { return _description; }
            set 
            { 
                if (_description != value)
                {
                    _description = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("Keywords", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public string Keywords
        {
            get { return _keywords; }
            set 
            { 
                if (_keywords != value)
                {
                    _keywords = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("InternalComment", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public string InternalComment
        {
            get { return _internalComment; }
            set 
            { 
                if (_internalComment != value)
                {
                    _internalComment = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("IsFavorite", Required = Newtonsoft.Json.Required.Always)]
        public bool IsFavorite
        {
            get { return _isFavorite; }
            set 
            { 
                if (_isFavorite != value)
                {
                    _isFavorite = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("Status", Required = Newtonsoft.Json.Required.Always)]
        public StatusEnum Status
        {
            get { return _status; }
            set 
            { 
                if (_status != value)
                {
                    _status = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("ProjectId", Required = Newtonsoft.Json.Required.Always)]
        public int ProjectId
        {
            get { return _projectId; }
            set 
            { 
                if (_projectId != value)
                {
                    _projectId = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("FolderId", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public int? FolderId
        {
            get { return _folderId; }
            set 
            { 
                if (_folderId != value)
                {
                    _folderId = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("FolderPath", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public string FolderPath
        {
            get { return _folderPath; }
            set 
            { 
                if (_folderPath != value)
                {
                    _folderPath = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("Type", Required = Newtonsoft.Json.Required.Always)]
        public ComponentTypeEnum Type
        {
            get { return _type; }
            set 
            { 
                if (_type != value)
                {
                    _type = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("ComponentUnit", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public string ComponentUnit
        {
            get { return _componentUnit; }
            set 
            { 
                if (_componentUnit != value)
                {
                    _componentUnit = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("ComponentUnitQuantity", Required = Newtonsoft.Json.Required.Always)]
        public double ComponentUnitQuantity
        {
            get { return _componentUnitQuantity; }
            set 
            { 
                if (_componentUnitQuantity != value)
                {
                    _componentUnitQuantity = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// only needed to convert to data & units from database
        /// </summary>
        [System.Obsolete]
        [Newtonsoft.Json.JsonProperty("ComponentUnitType", Required = Newtonsoft.Json.Required.Always)]
        public ComponentUnitTypeEnum ComponentUnitType
        {
            get { return _componentUnitType; }
            set 
            { 
                if (_componentUnitType != value)
                {
                    _componentUnitType = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// only needed to convert to data & units from database
        /// </summary>
        [System.Obsolete]
        [Newtonsoft.Json.JsonProperty("UnitDescription", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public string UnitDescription
        {
            get { return _unitDescription; }
            set 
            { 
                if (_unitDescription != value)
                {
                    _unitDescription = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("Source", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public string Source
        {
            get { return _source; }
            set 
            { 
                if (_source != value)
                {
                    _source = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("SourceUrl", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public string SourceUrl
        {
            get { return _sourceUrl; }
            set 
            { 
                if (_sourceUrl != value)
                {
                    _sourceUrl = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// DEPRECATED! Use CostRangeValue.Average
        /// </summary>
        [System.Obsolete]
        [Newtonsoft.Json.JsonProperty("Cost", Required = Newtonsoft.Json.Required.Always)]
        public double Cost
        {
            get { return _cost; }
            set 
            { 
                if (_cost != value)
                {
                    _cost = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// DEPRECATED! Use MpgCostRangeValue.Average
        /// </summary>
        [System.Obsolete]
        [Newtonsoft.Json.JsonProperty("MpgCost", Required = Newtonsoft.Json.Required.Always)]
        public double MpgCost
        {
            get { return _mpgCost; }
            set 
            { 
                if (_mpgCost != value)
                {
                    _mpgCost = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// DEPRECATED! Use Co2SequesteredRangeValue.Average
        /// </summary>
        [System.Obsolete]
        [Newtonsoft.Json.JsonProperty("CO2Sequestered", Required = Newtonsoft.Json.Required.Always)]
        public double CO2Sequestered
        {
            get { return _cO2Sequestered; }
            set 
            { 
                if (_cO2Sequestered != value)
                {
                    _cO2Sequestered = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("CO2A", Required = Newtonsoft.Json.Required.Always)]
        public double CO2A
        {
            get { return _cO2A; }
            set 
            { 
                if (_cO2A != value)
                {
                    _cO2A = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("CO2B", Required = Newtonsoft.Json.Required.Always)]
        public double CO2B
        {
            get { return _cO2B; }
            set 
            { 
                if (_cO2B != value)
                {
                    _cO2B = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("CO2C", Required = Newtonsoft.Json.Required.Always)]
        public double CO2C
        {
            get { return _cO2C; }
            set 
            { 
                if (_cO2C != value)
                {
                    _cO2C = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("CO2D", Required = Newtonsoft.Json.Required.Always)]
        public double CO2D
        {
            get { return _cO2D; }
            set 
            { 
                if (_cO2D != value)
                {
                    _cO2D = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("BiogenicA", Required = Newtonsoft.Json.Required.Always)]
        public double BiogenicA
        {
            get { return _biogenicA; }
            set 
            { 
                if (_biogenicA != value)
                {
                    _biogenicA = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("BiogenicB", Required = Newtonsoft.Json.Required.Always)]
        public double BiogenicB
        {
            get { return _biogenicB; }
            set 
            { 
                if (_biogenicB != value)
                {
                    _biogenicB = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("BiogenicC", Required = Newtonsoft.Json.Required.Always)]
        public double BiogenicC
        {
            get { return _biogenicC; }
            set 
            { 
                if (_biogenicC != value)
                {
                    _biogenicC = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("BiogenicD", Required = Newtonsoft.Json.Required.Always)]
        public double BiogenicD
        {
            get { return _biogenicD; }
            set 
            { 
                if (_biogenicD != value)
                {
                    _biogenicD = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("MkiA", Required = Newtonsoft.Json.Required.Always)]
        public double MkiA
        {
            get { return _mkiA; }
            set 
            { 
                if (_mkiA != value)
                {
                    _mkiA = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("MkiB", Required = Newtonsoft.Json.Required.Always)]
        public double MkiB
        {
            get { return _mkiB; }
            set 
            { 
                if (_mkiB != value)
                {
                    _mkiB = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("MkiC", Required = Newtonsoft.Json.Required.Always)]
        public double MkiC
        {
            get { return _mkiC; }
            set 
            { 
                if (_mkiC != value)
                {
                    _mkiC = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("MkiD", Required = Newtonsoft.Json.Required.Always)]
        public double MkiD
        {
            get { return _mkiD; }
            set 
            { 
                if (_mkiD != value)
                {
                    _mkiD = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// DEPRECATED! Use Co2EmbodiedRangeValue.Average
        /// </summary>
        [System.Obsolete]
        [Newtonsoft.Json.JsonProperty("CO2Embodied", Required = Newtonsoft.Json.Required.Always)]
        public double CO2Embodied
        {
            get { return _cO2Embodied; }
            set 
            { 
                if (_cO2Embodied != value)
                {
                    _cO2Embodied = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Kg pro Einheit
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Weight", Required = Newtonsoft.Json.Required.Always)]
        public double Weight
        {
            get { return _weight; }
            set 
            { 
                if (_weight != value)
                {
                    _weight = value;
                    RaisePropertyChanged();
                }
            }
        }

        [System.Obsolete]
        [Newtonsoft.Json.JsonProperty("Volume", Required = Newtonsoft.Json.Required.Always)]
        public double Volume
        {
            get { return _volume; }
            set 
            { 
                if (_volume != value)
                {
                    _volume = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("Lambda", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public double? Lambda
        {
            get { return _lambda; }
            set 
            { 
                if (_lambda != value)
                {
                    _lambda = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("Lifetime", Required = Newtonsoft.Json.Required.Always)]
        public int Lifetime
        {
            get { return _lifetime; }
            set 
            { 
                if (_lifetime != value)
                {
                    _lifetime = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("Author", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public string Author
        {
            get { return _author; }
            set 
            { 
                if (_author != value)
                {
                    _author = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// this property is depricated we can get the quality over the missingmaterialrange object 
        /// </summary>
        [System.Obsolete]
        [Newtonsoft.Json.JsonProperty("Quality", Required = Newtonsoft.Json.Required.Always)]
        public QualityEnum Quality
        {
            get { return _quality; }
            set 
            { 
                if (_quality != value)
                {
                    _quality = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("CreatedAt", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public System.DateTime CreatedAt
        {
            get { return _createdAt; }
            set 
            { 
                if (_createdAt != value)
                {
                    _createdAt = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("UpdatedAt", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public System.DateTime UpdatedAt
        {
            get { return _updatedAt; }
            set 
            { 
                if (_updatedAt != value)
                {
                    _updatedAt = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>Children components of this component</summary>
        [Newtonsoft.Json.JsonProperty("Children", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public System.Collections.ObjectModel.ObservableCollection<ComponentRelation> Children
        {
            get { return _children; }
            set 
            { 
                if (_children != value)
                {
                    _children = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>Calculation groups that contain this component</summary>
        [Newtonsoft.Json.JsonProperty("CalculationGroupComponents", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public System.Collections.ObjectModel.ObservableCollection<CalculationGroupComponent> CalculationGroupComponents
        {
            get { return _calculationGroupComponents; }
            set 
            { 
                if (_calculationGroupComponents != value)
                {
                    _calculationGroupComponents = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("CostRangeValue", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public RangeValue CostRangeValue
        {
            get { return _costRangeValue; }
            set 
            { 
                if (_costRangeValue != value)
                {
                    _costRangeValue = value;
                    RaisePropertyChanged();
                }
            }
        }

        [System.Obsolete]
        [Newtonsoft.Json.JsonProperty("MpgCostRangeValue", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public RangeValue MpgCostRangeValue
        {
            get { return _mpgCostRangeValue; }
            set 
            { 
                if (_mpgCostRangeValue != value)
                {
                    _mpgCostRangeValue = value;
                    RaisePropertyChanged();
                }
            }
        }

        [System.Obsolete]
        [Newtonsoft.Json.JsonProperty("Co2EmbodiedRangeValue", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public RangeValue Co2EmbodiedRangeValue
        {
            get { return _co2EmbodiedRangeValue; }
            set 
            { 
                if (_co2EmbodiedRangeValue != value)
                {
                    _co2EmbodiedRangeValue = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("Co2SequesteredRangeValue", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public RangeValue Co2SequesteredRangeValue
        {
            get { return _co2SequesteredRangeValue; }
            set 
            { 
                if (_co2SequesteredRangeValue != value)
                {
                    _co2SequesteredRangeValue = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("WeightRangeValue", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public RangeValue WeightRangeValue
        {
            get { return _weightRangeValue; }
            set 
            { 
                if (_weightRangeValue != value)
                {
                    _weightRangeValue = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("ARangeValue", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public RangeValue ARangeValue
        {
            get { return _aRangeValue; }
            set 
            { 
                if (_aRangeValue != value)
                {
                    _aRangeValue = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("BRangeValue", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public RangeValue BRangeValue
        {
            get { return _bRangeValue; }
            set 
            { 
                if (_bRangeValue != value)
                {
                    _bRangeValue = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("CRangeValue", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public RangeValue CRangeValue
        {
            get { return _cRangeValue; }
            set 
            { 
                if (_cRangeValue != value)
                {
                    _cRangeValue = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("DRangeValue", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public RangeValue DRangeValue
        {
            get { return _dRangeValue; }
            set 
            { 
                if (_dRangeValue != value)
                {
                    _dRangeValue = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("BiogenicRangeA", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public RangeValue BiogenicRangeA
        {
            get { return _biogenicRangeA; }
            set 
            { 
                if (_biogenicRangeA != value)
                {
                    _biogenicRangeA = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("BiogenicRangeB", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public RangeValue BiogenicRangeB
        {
            get { return _biogenicRangeB; }
            set 
            { 
                if (_biogenicRangeB != value)
                {
                    _biogenicRangeB = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("BiogenicRangeC", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public RangeValue BiogenicRangeC
        {
            get { return _biogenicRangeC; }
            set 
            { 
                if (_biogenicRangeC != value)
                {
                    _biogenicRangeC = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("BiogenicRangeD", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public RangeValue BiogenicRangeD
        {
            get { return _biogenicRangeD; }
            set 
            { 
                if (_biogenicRangeD != value)
                {
                    _biogenicRangeD = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("MkiRangeA", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public RangeValue MkiRangeA
        {
            get { return _mkiRangeA; }
            set 
            { 
                if (_mkiRangeA != value)
                {
                    _mkiRangeA = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("MkiRangeB", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public RangeValue MkiRangeB
        {
            get { return _mkiRangeB; }
            set 
            { 
                if (_mkiRangeB != value)
                {
                    _mkiRangeB = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("MkiRangeC", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public RangeValue MkiRangeC
        {
            get { return _mkiRangeC; }
            set 
            { 
                if (_mkiRangeC != value)
                {
                    _mkiRangeC = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("MkiRangeD", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public RangeValue MkiRangeD
        {
            get { return _mkiRangeD; }
            set 
            { 
                if (_mkiRangeD != value)
                {
                    _mkiRangeD = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("Attachments", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public System.Collections.ObjectModel.ObservableCollection<ComponentAttachment> Attachments
        {
            get { return _attachments; }
            set 
            { 
                if (_attachments != value)
                {
                    _attachments = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("ComponentUsedIn", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public System.Collections.ObjectModel.ObservableCollection<ComponentUsage> ComponentUsedIn
        {
            get { return _componentUsedIn; }
            set 
            { 
                if (_componentUsedIn != value)
                {
                    _componentUsedIn = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("ComponentDependencies", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public System.Collections.ObjectModel.ObservableCollection<ComponentUsage> ComponentDependencies
        {
            get { return _componentDependencies; }
            set 
            { 
                if (_componentDependencies != value)
                {
                    _componentDependencies = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("MaterialCategory", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public string MaterialCategory
        {
            get { return _materialCategory; }
            set 
            { 
                if (_materialCategory != value)
                {
                    _materialCategory = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("NmdId", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public string NmdId
        {
            get { return _nmdId; }
            set 
            { 
                if (_nmdId != value)
                {
                    _nmdId = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("OkobaudatScenario", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public string OkobaudatScenario
        {
            get { return _okobaudatScenario; }
            set 
            { 
                if (_okobaudatScenario != value)
                {
                    _okobaudatScenario = value;
                    RaisePropertyChanged();
                }
            }
        }

        public string ToJson() 
		{
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
        }

		public static Component FromJson(string data)
		{
            return Newtonsoft.Json.JsonConvert.DeserializeObject<Component>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}
