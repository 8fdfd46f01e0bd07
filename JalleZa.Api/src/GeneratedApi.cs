namespace JalleZa.Api {
	#pragma warning disable 108 // new keyword hiding
	#pragma warning disable 114 // new keyword hiding
	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
	public class Collection : System.ComponentModel.INotifyPropertyChanged
	{
	
	    private int _id;
	    private System.Guid _objectId;
	    private System.Guid _guid;
	    private CollectionTypeEnum _type;
	    private string _name;
	    private int _projectId;
	    private Project _project;
	    private System.Nullable<int> _folderId;
	    private System.Collections.ObjectModel.ObservableCollection<CollectionItem> _collectionItems;
	
	    [Newtonsoft.Json.JsonPropertyAttribute("Id", Required = Newtonsoft.Json.Required.Always)]
	    public int Id 
	    {
	        get { return _id; }
	        set 
	        {
	            if (_id != value)
	            {
	                _id = value;
	                RaisePropertyChanged("Id");
	            }
	        }
	    }
	
	    [Newtonsoft.Json.JsonPropertyAttribute("ObjectId", Required = Newtonsoft.Json.Required.Always)]
	    [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings = true)]
	    public System.Guid ObjectId 
	    {
	        get { return _objectId; }
	        set 
	        {
	            if (_objectId != value)
	            {
	                _objectId = value;
	                RaisePropertyChanged("ObjectId");
	            }
	        }
	    }
	
	    [Newtonsoft.Json.JsonPropertyAttribute("Guid", Required = Newtonsoft.Json.Required.Always)]
	    [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings = true)]
	    public System.Guid Guid 
	    {
	        get { return _guid; }
	        set 
	        {
	            if (_guid != value)
	            {
	                _guid = value;
	                RaisePropertyChanged("Guid");
	            }
	        }
	    }
	
	    [Newtonsoft.Json.JsonPropertyAttribute("Type", Required = Newtonsoft.Json.Required.Always)]
	    public CollectionTypeEnum Type 
	    {
	        get { return _type; }
	        set 
	        {
	            if (_type != value)
	            {
	                _type = value;
	                RaisePropertyChanged("Type");
	            }
	        }
	    }
	
	    [Newtonsoft.Json.JsonPropertyAttribute("Name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public string Name 
	    {
	        get { return _name; }
	        set 
	        {
	            if (_name != value)
	            {
	                _name = value;
	                RaisePropertyChanged("Name");
	            }
	        }
	    }
	
	    [Newtonsoft.Json.JsonPropertyAttribute("ProjectId", Required = Newtonsoft.Json.Required.Always)]
	    public int ProjectId 
	    {
	        get { return _projectId; }
	        set 
	        {
	            if (_projectId != value)
	            {
	                _projectId = value;
	                RaisePropertyChanged("ProjectId");
	            }
	        }
	    }
	
	    [Newtonsoft.Json.JsonPropertyAttribute("Project", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public Project Project 
	    {
	        get { return _project; }
	        set 
	        {
	            if (_project != value)
	            {
	                _project = value;
	                RaisePropertyChanged("Project");
	            }
	        }
	    }
	
	    [Newtonsoft.Json.JsonPropertyAttribute("FolderId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public System.Nullable<int> FolderId 
	    {
	        get { return _folderId; }
	        set 
	        {
	            if (_folderId != value)
	            {
	                _folderId = value;
	                RaisePropertyChanged("FolderId");
	            }
	        }
	    }
	
	    [Newtonsoft.Json.JsonPropertyAttribute("CollectionItems", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public System.Collections.ObjectModel.ObservableCollection<CollectionItem> CollectionItems 
	    {
	        get { return _collectionItems; }
	        set 
	        {
	            if (_collectionItems != value)
	            {
	                _collectionItems = value;
	                RaisePropertyChanged("CollectionItems");
	            }
	        }
	    }
	
	
	    public string ToJson() {
	        return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
	    }
	
	    public static Collection FromJson(string data) {
	        return Newtonsoft.Json.JsonConvert.DeserializeObject<Collection>(data, new Newtonsoft.Json.JsonSerializerSettings());
	    }
	
	    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
	
	    protected virtual void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null) {
	        var handler = PropertyChanged;
	        if (handler != null)
	            handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
	    }
	}

	#pragma warning restore 108
	#pragma warning restore 114
}

namespace JalleZa.Api {
	#pragma warning disable 108 // new keyword hiding
	#pragma warning disable 114 // new keyword hiding
	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
	public class CollectionItem : System.ComponentModel.INotifyPropertyChanged
	{
	
	    private int _id;
	    private int _projectId;
	    private System.Guid _objectId;
	    private string _name;
	    private int _ordinal;
	    private int _collectionId;
	    private System.Nullable<int> _calculationId;
	    private Calculation _calculation;
	    private System.Nullable<int> _componentId;
	    private Component _component;
	
	    [Newtonsoft.Json.JsonPropertyAttribute("Id", Required = Newtonsoft.Json.Required.Always)]
	    public int Id 
	    {
	        get { return _id; }
	        set 
	        {
	            if (_id != value)
	            {
	                _id = value;
	                RaisePropertyChanged("Id");
	            }
	        }
	    }
	
	    [Newtonsoft.Json.JsonPropertyAttribute("ProjectId", Required = Newtonsoft.Json.Required.Always)]
	    public int ProjectId 
	    {
	        get { return _projectId; }
	        set 
	        {
	            if (_projectId != value)
	            {
	                _projectId = value;
	                RaisePropertyChanged("ProjectId");
	            }
	        }
	    }
	
	    [Newtonsoft.Json.JsonPropertyAttribute("ObjectId", Required = Newtonsoft.Json.Required.Always)]
	    [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings = true)]
	    public System.Guid ObjectId 
	    {
	        get { return _objectId; }
	        set 
	        {
	            if (_objectId != value)
	            {
	                _objectId = value;
	                RaisePropertyChanged("ObjectId");
	            }
	        }
	    }
	
	    [Newtonsoft.Json.JsonPropertyAttribute("Name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public string Name 
	    {
	        get { return _name; }
	        set 
	        {
	            if (_name != value)
	            {
	                _name = value;
	                RaisePropertyChanged("Name");
	            }
	        }
	    }
	
	    [Newtonsoft.Json.JsonPropertyAttribute("Ordinal", Required = Newtonsoft.Json.Required.Always)]
	    public int Ordinal 
	    {
	        get { return _ordinal; }
	        set 
	        {
	            if (_ordinal != value)
	            {
	                _ordinal = value;
	                RaisePropertyChanged("Ordinal");
	            }
	        }
	    }
	
	    [Newtonsoft.Json.JsonPropertyAttribute("CollectionId", Required = Newtonsoft.Json.Required.Always)]
	    public int CollectionId 
	    {
	        get { return _collectionId; }
	        set 
	        {
	            if (_collectionId != value)
	            {
	                _collectionId = value;
	                RaisePropertyChanged("CollectionId");
	            }
	        }
	    }
	
	    [Newtonsoft.Json.JsonPropertyAttribute("CalculationId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public System.Nullable<int> CalculationId 
	    {
	        get { return _calculationId; }
	        set 
	        {
	            if (_calculationId != value)
	            {
	                _calculationId = value;
	                RaisePropertyChanged("CalculationId");
	            }
	        }
	    }
	
	    [Newtonsoft.Json.JsonPropertyAttribute("Calculation", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public Calculation Calculation 
	    {
	        get { return _calculation; }
	        set 
	        {
	            if (_calculation != value)
	            {
	                _calculation = value;
	                RaisePropertyChanged("Calculation");
	            }
	        }
	    }
	
	    [Newtonsoft.Json.JsonPropertyAttribute("ComponentId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public System.Nullable<int> ComponentId 
	    {
	        get { return _componentId; }
	        set 
	        {
	            if (_componentId != value)
	            {
	                _componentId = value;
	                RaisePropertyChanged("ComponentId");
	            }
	        }
	    }
	
	    [Newtonsoft.Json.JsonPropertyAttribute("Component", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public Component Component 
	    {
	        get { return _component; }
	        set 
	        {
	            if (_component != value)
	            {
	                _component = value;
	                RaisePropertyChanged("Component");
	            }
	        }
	    }
	
	
	    public string ToJson() {
	        return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
	    }
	
	    public static CollectionItem FromJson(string data) {
	        return Newtonsoft.Json.JsonConvert.DeserializeObject<CollectionItem>(data, new Newtonsoft.Json.JsonSerializerSettings());
	    }
	
	    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
	
	    protected virtual void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null) {
	        var handler = PropertyChanged;
	        if (handler != null)
	            handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
	    }
	}

	#pragma warning restore 108
	#pragma warning restore 114
}

namespace JalleZa.Api {
	#pragma warning disable 108 // new keyword hiding
	#pragma warning disable 114 // new keyword hiding
	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
	public class Calculation : System.ComponentModel.INotifyPropertyChanged, IRangeComputable
	{
	
	    private DesignPhaseEnum _phase;
	    private System.Nullable<System.DateTime> _published;
	    private string _comment;
	    private int _id;
	    private System.Guid _objectId;
	    private System.Collections.ObjectModel.ObservableCollection<CalculationScenario> _scenarios;
	    private System.Nullable<int> _lifespan;
	    private int _projectId;
	    private bool _isComparison;
	    private System.Nullable<int> _folderId;
	    private ProjectStatusEnum _projectStatus;
	    private string _name;
	    private string _description;
	    private System.Nullable<System.DateTime> _assesmentDate;
	    private CalculationStatusEnum _status;
	    private System.Guid _apiKey;
	    private System.Collections.ObjectModel.ObservableCollection<CalculationGroup> _calculationGroups;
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
	    private Inventory _inventoryTemporary;
	    private System.Nullable<int> _inventoryId;
	    private Inventory _inventory;
	    private System.Collections.ObjectModel.ObservableCollection<CalculationAttachment> _attachments;
	    private System.Collections.ObjectModel.ObservableCollection<CalculationGroupComponent> _calculationGroupComponents;
	
	    [Newtonsoft.Json.JsonPropertyAttribute("Phase", Required = Newtonsoft.Json.Required.Always)]
	    public DesignPhaseEnum Phase 
	    {
	        get { return _phase; }
	        set 
	        {
	            if (_phase != value)
	            {
	                _phase = value;
	                RaisePropertyChanged("Phase");
	            }
	        }
	    }
	
	    [Newtonsoft.Json.JsonPropertyAttribute("Published", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public System.Nullable<System.DateTime> Published 
	    {
	        get { return _published; }
	        set 
	        {
	            if (_published != value)
	            {
	                _published = value;
	                RaisePropertyChanged("Published");
	            }
	        }
	    }
	
	    [Newtonsoft.Json.JsonPropertyAttribute("Comment", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public string Comment 
	    {
	        get { return _comment; }
	        set 
	        {
	            if (_comment != value)
	            {
	                _comment = value;
	                RaisePropertyChanged("Comment");
	            }
	        }
	    }
	
	    [Newtonsoft.Json.JsonPropertyAttribute("Id", Required = Newtonsoft.Json.Required.Always)]
	    public int Id 
	    {
	        get { return _id; }
	        set 
	        {
	            if (_id != value)
	            {
	                _id = value;
	                RaisePropertyChanged("Id");
	            }
	        }
	    }
	
	    [Newtonsoft.Json.JsonPropertyAttribute("ObjectId", Required = Newtonsoft.Json.Required.Always)]
	    [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings = true)]
	    public System.Guid ObjectId 
	    {
	        get { return _objectId; }
	        set 
	        {
	            if (_objectId != value)
	            {
	                _objectId = value;
	                RaisePropertyChanged("ObjectId");
	            }
	        }
	    }
	
	    [Newtonsoft.Json.JsonPropertyAttribute("Scenarios", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public System.Collections.ObjectModel.ObservableCollection<CalculationScenario> Scenarios 
	    {
	        get { return _scenarios; }
	        set 
	        {
	            if (_scenarios != value)
	            {
	                _scenarios = value;
	                RaisePropertyChanged("Scenarios");
	            }
	        }
	    }
	
	    [Newtonsoft.Json.JsonPropertyAttribute("Lifespan", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public System.Nullable<int> Lifespan 
	    {
	        get { return _lifespan; }
	        set 
	        {
	            if (_lifespan != value)
	            {
	                _lifespan = value;
	                RaisePropertyChanged("Lifespan");
	            }
	        }
	    }
	
	    [Newtonsoft.Json.JsonPropertyAttribute("ProjectId", Required = Newtonsoft.Json.Required.Always)]
	    public int ProjectId 
	    {
	        get { return _projectId; }
	        set 
	        {
	            if (_projectId != value)
	            {
	                _projectId = value;
	                RaisePropertyChanged("ProjectId");
	            }
	        }
	    }
	
	    [Newtonsoft.Json.JsonPropertyAttribute("IsComparison", Required = Newtonsoft.Json.Required.Always)]
	    public bool IsComparison 
	    {
	        get { return _isComparison; }
	        set 
	        {
	            if (_isComparison != value)
	            {
	                _isComparison = value;
	                RaisePropertyChanged("IsComparison");
	            }
	        }
	    }
	
	    [Newtonsoft.Json.JsonPropertyAttribute("FolderId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public System.Nullable<int> FolderId 
	    {
	        get { return _folderId; }
	        set 
	        {
	            if (_folderId != value)
	            {
	                _folderId = value;
	                RaisePropertyChanged("FolderId");
	            }
	        }
	    }
	
	    [Newtonsoft.Json.JsonPropertyAttribute("ProjectStatus", Required = Newtonsoft.Json.Required.Always)]
	    public ProjectStatusEnum ProjectStatus 
	    {
	        get { return _projectStatus; }
	        set 
	        {
	            if (_projectStatus != value)
	            {
	                _projectStatus = value;
	                RaisePropertyChanged("ProjectStatus");
	            }
	        }
	    }
	
	    [Newtonsoft.Json.JsonPropertyAttribute("Name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public string Name 
	    {
	        get { return _name; }
	        set 
	        {
	            if (_name != value)
	            {
	                _name = value;
	                RaisePropertyChanged("Name");
	            }
	        }
	    }
	
	    [Newtonsoft.Json.JsonPropertyAttribute("Description", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public string Description 
	    {
	        get { return _description; }
	        set 
	        {
	            if (_description != value)
	            {
	                _description = value;
	                RaisePropertyChanged("Description");
	            }
	        }
	    }
	
	    [Newtonsoft.Json.JsonPropertyAttribute("AssesmentDate", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public System.Nullable<System.DateTime> AssesmentDate 
	    {
	        get { return _assesmentDate; }
	        set 
	        {
	            if (_assesmentDate != value)
	            {
	                _assesmentDate = value;
	                RaisePropertyChanged("AssesmentDate");
	            }
	        }
	    }
	
	    [Newtonsoft.Json.JsonPropertyAttribute("Status", Required = Newtonsoft.Json.Required.Always)]
	    public CalculationStatusEnum Status 
	    {
	        get { return _status; }
	        set 
	        {
	            if (_status != value)
	            {
	                _status = value;
	                RaisePropertyChanged("Status");
	            }
	        }
	    }
	
	    [Newtonsoft.Json.JsonPropertyAttribute("ApiKey", Required = Newtonsoft.Json.Required.Always)]
	    [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings = true)]
	    public System.Guid ApiKey 
	    {
	        get { return _apiKey; }
	        set 
	        {
	            if (_apiKey != value)
	            {
	                _apiKey = value;
	                RaisePropertyChanged("ApiKey");
	            }
	        }
	    }
	
	    [Newtonsoft.Json.JsonPropertyAttribute("CalculationGroups", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public System.Collections.ObjectModel.ObservableCollection<CalculationGroup> CalculationGroups 
	    {
	        get { return _calculationGroups; }
	        set 
	        {
	            if (_calculationGroups != value)
	            {
	                _calculationGroups = value;
	                RaisePropertyChanged("CalculationGroups");
	            }
	        }
	    }
	
	    [Newtonsoft.Json.JsonPropertyAttribute("CostRangeValue", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public RangeValue CostRangeValue 
	    {
	        get { return _costRangeValue; }
	        set 
	        {
	            if (_costRangeValue != value)
	            {
	                _costRangeValue = value;
	                RaisePropertyChanged("CostRangeValue");
	            }
	        }
	    }
	
	    [Newtonsoft.Json.JsonPropertyAttribute("MpgCostRangeValue", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public RangeValue MpgCostRangeValue 
	    {
	        get { return _mpgCostRangeValue; }
	        set 
	        {
	            if (_mpgCostRangeValue != value)
	            {
	                _mpgCostRangeValue = value;
	                RaisePropertyChanged("MpgCostRangeValue");
	            }
	        }
	    }
	
	    [Newtonsoft.Json.JsonPropertyAttribute("Co2EmbodiedRangeValue", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public RangeValue Co2EmbodiedRangeValue 
	    {
	        get { return _co2EmbodiedRangeValue; }
	        set 
	        {
	            if (_co2EmbodiedRangeValue != value)
	            {
	                _co2EmbodiedRangeValue = value;
	                RaisePropertyChanged("Co2EmbodiedRangeValue");
	            }
	        }
	    }
	
	    [Newtonsoft.Json.JsonPropertyAttribute("Co2SequesteredRangeValue", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public RangeValue Co2SequesteredRangeValue 
	    {
	        get { return _co2SequesteredRangeValue; }
	        set 
	        {
	            if (_co2SequesteredRangeValue != value)
	            {
	                _co2SequesteredRangeValue = value;
	                RaisePropertyChanged("Co2SequesteredRangeValue");
	            }
	        }
	    }
	
	    [Newtonsoft.Json.JsonPropertyAttribute("WeightRangeValue", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public RangeValue WeightRangeValue 
	    {
	        get { return _weightRangeValue; }
	        set 
	        {
	            if (_weightRangeValue != value)
	            {
	                _weightRangeValue = value;
	                RaisePropertyChanged("WeightRangeValue");
	            }
	        }
	    }
	
	    [Newtonsoft.Json.JsonPropertyAttribute("ARangeValue", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public RangeValue ARangeValue 
	    {
	        get { return _aRangeValue; }
	        set 
	        {
	            if (_aRangeValue != value)
	            {
	                _aRangeValue = value;
	                RaisePropertyChanged("ARangeValue");
	            }
	        }
	    }
	
	    [Newtonsoft.Json.JsonPropertyAttribute("BRangeValue", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public RangeValue BRangeValue 
	    {
	        get { return _bRangeValue; }
	        set 
	        {
	            if (_bRangeValue != value)
	            {
	                _bRangeValue = value;
	                RaisePropertyChanged("BRangeValue");
	            }
	        }
	    }
	
	    [Newtonsoft.Json.JsonPropertyAttribute("CRangeValue", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public RangeValue CRangeValue 
	    {
	        get { return _cRangeValue; }
	        set 
	        {
	            if (_cRangeValue != value)
	            {
	                _cRangeValue = value;
	                RaisePropertyChanged("CRangeValue");
	            }
	        }
	    }
	
	    [Newtonsoft.Json.JsonPropertyAttribute("DRangeValue", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public RangeValue DRangeValue 
	    {
	        get { return _dRangeValue; }
	        set 
	        {
	            if (_dRangeValue != value)
	            {
	                _dRangeValue = value;
	                RaisePropertyChanged("DRangeValue");
	            }
	        }
	    }
	
	    [Newtonsoft.Json.JsonPropertyAttribute("BiogenicRangeA", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public RangeValue BiogenicRangeA 
	    {
	        get { return _biogenicRangeA; }
	        set 
	        {
	            if (_biogenicRangeA != value)
	            {
	                _biogenicRangeA = value;
	                RaisePropertyChanged("BiogenicRangeA");
	            }
	        }
	    }
	
	    [Newtonsoft.Json.JsonPropertyAttribute("BiogenicRangeB", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public RangeValue BiogenicRangeB 
	    {
	        get { return _biogenicRangeB; }
	        set 
	        {
	            if (_biogenicRangeB != value)
	            {
	                _biogenicRangeB = value;
	                RaisePropertyChanged("BiogenicRangeB");
	            }
	        }
	    }
	
	    [Newtonsoft.Json.JsonPropertyAttribute("BiogenicRangeC", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public RangeValue BiogenicRangeC 
	    {
	        get { return _biogenicRangeC; }
	        set 
	        {
	            if (_biogenicRangeC != value)
	            {
	                _biogenicRangeC = value;
	                RaisePropertyChanged("BiogenicRangeC");
	            }
	        }
	    }
	
	    [Newtonsoft.Json.JsonPropertyAttribute("BiogenicRangeD", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public RangeValue BiogenicRangeD 
	    {
	        get { return _biogenicRangeD; }
	        set 
	        {
	            if (_biogenicRangeD != value)
	            {
	                _biogenicRangeD = value;
	                RaisePropertyChanged("BiogenicRangeD");
	            }
	        }
	    }
	
	    [Newtonsoft.Json.JsonPropertyAttribute("MkiRangeA", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public RangeValue MkiRangeA 
	    {
	        get { return _mkiRangeA; }
	        set 
	        {
	            if (_mkiRangeA != value)
	            {
	                _mkiRangeA = value;
	                RaisePropertyChanged("MkiRangeA");
	            }
	        }
	    }
	
	    [Newtonsoft.Json.JsonPropertyAttribute("MkiRangeB", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public RangeValue MkiRangeB 
	    {
	        get { return _mkiRangeB; }
	        set 
	        {
	            if (_mkiRangeB != value)
	            {
	                _mkiRangeB = value;
	                RaisePropertyChanged("MkiRangeB");
	            }
	        }
	    }
	
	    [Newtonsoft.Json.JsonPropertyAttribute("MkiRangeC", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public RangeValue MkiRangeC 
	    {
	        get { return _mkiRangeC; }
	        set 
	        {
	            if (_mkiRangeC != value)
	            {
	                _mkiRangeC = value;
	                RaisePropertyChanged("MkiRangeC");
	            }
	        }
	    }
	
	    [Newtonsoft.Json.JsonPropertyAttribute("MkiRangeD", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public RangeValue MkiRangeD 
	    {
	        get { return _mkiRangeD; }
	        set 
	        {
	            if (_mkiRangeD != value)
	            {
	                _mkiRangeD = value;
	                RaisePropertyChanged("MkiRangeD");
	            }
	        }
	    }
	
	    [Newtonsoft.Json.JsonPropertyAttribute("InventoryTemporary", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public Inventory InventoryTemporary 
	    {
	        get { return _inventoryTemporary; }
	        set 
	        {
	            if (_inventoryTemporary != value)
	            {
	                _inventoryTemporary = value;
	                RaisePropertyChanged("InventoryTemporary");
	            }
	        }
	    }
	
	    [Newtonsoft.Json.JsonPropertyAttribute("InventoryId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public System.Nullable<int> InventoryId 
	    {
	        get { return _inventoryId; }
	        set 
	        {
	            if (_inventoryId != value)
	            {
	                _inventoryId = value;
	                RaisePropertyChanged("InventoryId");
	            }
	        }
	    }
	
	    [Newtonsoft.Json.JsonPropertyAttribute("Inventory", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public Inventory Inventory 
	    {
	        get { return _inventory; }
	        set 
	        {
	            if (_inventory != value)
	            {
	                _inventory = value;
	                RaisePropertyChanged("Inventory");
	            }
	        }
	    }
	
	    [Newtonsoft.Json.JsonPropertyAttribute("Attachments", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public System.Collections.ObjectModel.ObservableCollection<CalculationAttachment> Attachments 
	    {
	        get { return _attachments; }
	        set 
	        {
	            if (_attachments != value)
	            {
	                _attachments = value;
	                RaisePropertyChanged("Attachments");
	            }
	        }
	    }
	
	    [Newtonsoft.Json.JsonPropertyAttribute("CalculationGroupComponents", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public System.Collections.ObjectModel.ObservableCollection<CalculationGroupComponent> CalculationGroupComponents 
	    {
	        get { return _calculationGroupComponents; }
	        set 
	        {
	            if (_calculationGroupComponents != value)
	            {
	                _calculationGroupComponents = value;
	                RaisePropertyChanged("CalculationGroupComponents");
	            }
	        }
	    }
	
	
	
	    public string ToJson() {
	        return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
	    }
	
	    public static Calculation FromJson(string data) {
	        return Newtonsoft.Json.JsonConvert.DeserializeObject<Calculation>(data, new Newtonsoft.Json.JsonSerializerSettings());
	    }
	
	    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
	
	    protected virtual void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null) {
	        var handler = PropertyChanged;
	        if (handler != null)
	            handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
	    }
	}

	#pragma warning restore 108
	#pragma warning restore 114
}
