namespace JalleZa.Api
{
	using System = global::System;
	#pragma warning disable 1591

	#pragma warning disable 1573
	#pragma warning disable 472
	#pragma warning disable 114
	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
	public class CalculationLineDto : System.ComponentModel.INotifyPropertyChanged
	{
		private int _topComponentId;
		private string _topComponentUnit;
		private double _topQuantity;
		private string _topComponentName;
		private object _isPartOfComparison;
		private bool _suppressed;
		private string _overrideName;
		private global::System.Collections.ObjectModel.ObservableCollection<string> _pathNames;
		private int _mainShearingLayerOrder;
		private double _density;
		private int _calculationId;
		private int _calculationGroupId;
		private int _projectId;
		private double _gfa;
		private int _epdComponentId;
		private string _epdComponentName;
		private double _epdQuantity;
		private global::System.Nullable<global::System.Guid> _epdId;
		private double _epdMultiplier;
		private string _epdComponentUnit;
		private double _weight;
		private double _volumeEstimation;
		private string _materialCategory;
		private string _mainShearingLayer;
		private string _subShearingLayer;
		private double _cO2Biogenic;
		private double _cO2A;
		private double _cO2B;
		private double _cO2C;
		private double _cO2D;
		private LcaWrapper _epdResults;

		[Newtonsoft.Json.JsonProperty("TopComponentId", Required = Newtonsoft.Json.Required.Always)]
		public int TopComponentId
		{
			get { return _topComponentId; }
			set 
			{
				if (_topComponentId != value)
				{
					_topComponentId = value;
					RaisePropertyChanged();
				}
			}
		}

		[Newtonsoft.Json.JsonProperty("TopComponentUnit", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string TopComponentUnit
		{
			get { return _topComponentUnit; }
			set 
			{
				if (_topComponentUnit != value)
				{
					_topComponentUnit = value;
					RaisePropertyChanged();
				}
			}
		}

		[Newtonsoft.Json.JsonProperty("TopQuantity", Required = Newtonsoft.Json.Required.Always)]
		public double TopQuantity
		{
			get { return _topQuantity; }
			set 
			{
				if (_topQuantity != value)
				{
					_topQuantity = value;
					RaisePropertyChanged();
				}
			}
		}

		[Newtonsoft.Json.JsonProperty("TopComponentName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string TopComponentName
		{
			get { return _topComponentName; }
			set 
			{
				if (_topComponentName != value)
				{
					_topComponentName = value;
					RaisePropertyChanged();
				}
			}
		}

		[Newtonsoft.Json.JsonProperty("IsPartOfComparison", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public object IsPartOfComparison
		{
			get { return _isPartOfComparison; }
			set 
			{
				if (_isPartOfComparison != value)
				{
					_isPartOfComparison = value;
					RaisePropertyChanged();
				}
			}
		}

		[Newtonsoft.Json.JsonProperty("Suppressed", Required = Newtonsoft.Json.Required.Always)]
		public bool Suppressed
		{
			get { return _suppressed; }
			set 
			{
				if (_suppressed != value)
				{
					_suppressed = value;
					RaisePropertyChanged();
				}
			}
		}

		[Newtonsoft.Json.JsonProperty("OverrideName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string OverrideName
		{
			get { return _overrideName; }
			set 
			{
				if (_overrideName != value)
				{
					_overrideName = value;
					RaisePropertyChanged();
				}
			}
		}

		[Newtonsoft.Json.JsonProperty("PathNames", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public global::System.Collections.ObjectModel.ObservableCollection<string> PathNames
		{
			get { return _pathNames; }
			set 
			{
				if (!object.ReferenceEquals(_pathNames, value))
				{
					_pathNames = value;
					RaisePropertyChanged();
				}
			}
		}

		[Newtonsoft.Json.JsonProperty("MainShearingLayerOrder", Required = Newtonsoft.Json.Required.Always)]
		public int MainShearingLayerOrder
		{
			get { return _mainShearingLayerOrder; }
			set 
			{
				if (_mainShearingLayerOrder != value)
				{
					_mainShearingLayerOrder = value;
					RaisePropertyChanged();
				}
			}
		}

		[Newtonsoft.Json.JsonProperty("Density", Required = Newtonsoft.Json.Required.Always)]
		public double Density
		{
			get { return _density; }
			set 
			{
				if (_density != value)
				{
					_density = value;
					RaisePropertyChanged();
				}
			}
		}

		[Newtonsoft.Json.JsonProperty("CalculationId", Required = Newtonsoft.Json.Required.Always)]
		public int CalculationId
		{
			get { return _calculationId; }
			set 
			{
				if (_calculationId != value)
				{
					_calculationId = value;
					RaisePropertyChanged();
				}
			}
		}

		[Newtonsoft.Json.JsonProperty("CalculationGroupId", Required = Newtonsoft.Json.Required.Always)]
		public int CalculationGroupId
		{
			get { return _calculationGroupId; }
			set 
			{
				if (_calculationGroupId != value)
				{
					_calculationGroupId = value;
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

		[Newtonsoft.Json.JsonProperty("Gfa", Required = Newtonsoft.Json.Required.Always)]
		public double Gfa
		{
			get { return _gfa; }
			set 
			{
				if (_gfa != value)
				{
					_gfa = value;
					RaisePropertyChanged();
				}
			}
		}

		[Newtonsoft.Json.JsonProperty("EpdComponentId", Required = Newtonsoft.Json.Required.Always)]
		public int EpdComponentId
		{
			get { return _epdComponentId; }
			set 
			{
				if (_epdComponentId != value)
				{
					_epdComponentId = value;
					RaisePropertyChanged();
				}
			}
		}

		[Newtonsoft.Json.JsonProperty("EpdComponentName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string EpdComponentName
		{
			get { return _epdComponentName; }
			set 
			{
				if (_epdComponentName != value)
				{
					_epdComponentName = value;
					RaisePropertyChanged();
				}
			}
		}

		[Newtonsoft.Json.JsonProperty("EpdQuantity", Required = Newtonsoft.Json.Required.Always)]
		public double EpdQuantity
		{
			get { return _epdQuantity; }
			set 
			{
				if (_epdQuantity != value)
				{
					_epdQuantity = value;
					RaisePropertyChanged();
				}
			}
		}

		[Newtonsoft.Json.JsonProperty("EpdId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public global::System.Nullable<global::System.Guid> EpdId
		{
			get { return _epdId; }
			set 
			{
				if (_epdId != value)
				{
					_epdId = value;
					RaisePropertyChanged();
				}
			}
		}

		[Newtonsoft.Json.JsonProperty("EpdMultiplier", Required = Newtonsoft.Json.Required.Always)]
		public double EpdMultiplier
		{
			get { return _epdMultiplier; }
			set 
			{
				if (_epdMultiplier != value)
				{
					_epdMultiplier = value;
					RaisePropertyChanged();
				}
			}
		}

		[Newtonsoft.Json.JsonProperty("EpdComponentUnit", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string EpdComponentUnit
		{
			get { return _epdComponentUnit; }
			set 
			{
				if (_epdComponentUnit != value)
				{
					_epdComponentUnit = value;
					RaisePropertyChanged();
				}
			}
		}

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

		[Newtonsoft.Json.JsonProperty("VolumeEstimation", Required = Newtonsoft.Json.Required.Always)]
		public double VolumeEstimation
		{
			get { return _volumeEstimation; }
			set 
			{
				if (_volumeEstimation != value)
				{
					_volumeEstimation = value;
					RaisePropertyChanged();
				}
			}
		}

		[Newtonsoft.Json.JsonProperty("MaterialCategory", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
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

		[Newtonsoft.Json.JsonProperty("MainShearingLayer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string MainShearingLayer
		{
			get { return _mainShearingLayer; }
			set 
			{
				if (_mainShearingLayer != value)
				{
					_mainShearingLayer = value;
					RaisePropertyChanged();
				}
			}
		}

		[Newtonsoft.Json.JsonProperty("SubShearingLayer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string SubShearingLayer
		{
			get { return _subShearingLayer; }
			set 
			{
				if (_subShearingLayer != value)
				{
					_subShearingLayer = value;
					RaisePropertyChanged();
				}
			}
		}

		[Newtonsoft.Json.JsonProperty("CO2Biogenic", Required = Newtonsoft.Json.Required.Always)]
		public double CO2Biogenic
		{
			get { return _cO2Biogenic; }
			set 
			{
				if (_cO2Biogenic != value)
				{
					_cO2Biogenic = value;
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

		[Newtonsoft.Json.JsonProperty("EpdResults", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public LcaWrapper EpdResults
		{
			get { return _epdResults; }
			set 
			{
				if (!object.ReferenceEquals(_epdResults, value))
				{
					_epdResults = value;
					RaisePropertyChanged();
				}
			}
		}

		public string ToJson() 
		{
			return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
		}
		
		public static CalculationLineDto FromJson(string data) 
		{
			return Newtonsoft.Json.JsonConvert.DeserializeObject<CalculationLineDto>(data, new Newtonsoft.Json.JsonSerializerSettings());
		}
		
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		protected virtual void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
		}
	
	}

	#pragma warning restore 114
	#pragma warning restore 472
	#pragma warning restore 1573

	#pragma warning disable 1573
	#pragma warning disable 472
	#pragma warning disable 114
	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
	public class LcaWrapper : System.ComponentModel.INotifyPropertyChanged
	{
		private global::System.Collections.Generic.Dictionary<FlowName, global::System.Collections.Generic.Dictionary<string, double>> _flows;
		private global::System.Collections.Generic.Dictionary<LciaMethodShortName, global::System.Collections.Generic.Dictionary<string, double>> _lcia;

		[Newtonsoft.Json.JsonProperty("Flows", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public global::System.Collections.Generic.Dictionary<FlowName, global::System.Collections.Generic.Dictionary<string, double>> Flows
		{
			get { return _flows; }
			set 
			{
				if (!object.ReferenceEquals(_flows, value))
				{
					_flows = value;
					RaisePropertyChanged();
				}
			}
		}

		[Newtonsoft.Json.JsonProperty("Lcia", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public global::System.Collections.Generic.Dictionary<LciaMethodShortName, global::System.Collections.Generic.Dictionary<string, double>> Lcia
		{
			get { return _lcia; }
			set 
			{
				if (!object.ReferenceEquals(_lcia, value))
				{
					_lcia = value;
					RaisePropertyChanged();
				}
			}
		}

		public string ToJson() 
		{
			return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
		}
		
		public static LcaWrapper FromJson(string data) 
		{
			return Newtonsoft.Json.JsonConvert.DeserializeObject<LcaWrapper>(data, new Newtonsoft.Json.JsonSerializerSettings());
		}
		
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		protected virtual void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
		}
	
	}

	#pragma warning restore 114
	#pragma warning restore 472
	#pragma warning restore 1573

	#pragma warning disable 1573
	#pragma warning disable 472
	#pragma warning disable 114
	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
	public class ComponentsDto : System.ComponentModel.INotifyPropertyChanged
	{
		private double _componentQuantity;
		private global::System.Nullable<global::System.Guid> _epdId;
		private int _componentId;
		private int _calculationGroupId;
		private string _componentPath;
		private string _comment;
		private int _calculationId;
		private int _projectId;
		private string _componentName;
		private double _weight;
		private string _unit;
		private double _cO2Biogenic;
		private double _cO2A;
		private double _cO2B;
		private double _cO2C;
		private double _cO2D;
		private global::System.Nullable<int> _folderId;
		private LcaWrapper _epdResults;
		private double _epdMultiplier;

		[Newtonsoft.Json.JsonProperty("ComponentQuantity", Required = Newtonsoft.Json.Required.Always)]
		public double ComponentQuantity
		{
			get { return _componentQuantity; }
			set 
			{
				if (_componentQuantity != value)
				{
					_componentQuantity = value;
					RaisePropertyChanged();
				}
			}
		}

		[Newtonsoft.Json.JsonProperty("EpdId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public global::System.Nullable<global::System.Guid> EpdId
		{
			get { return _epdId; }
			set 
			{
				if (_epdId != value)
				{
					_epdId = value;
					RaisePropertyChanged();
				}
			}
		}

		[Newtonsoft.Json.JsonProperty("ComponentId", Required = Newtonsoft.Json.Required.Always)]
		public int ComponentId
		{
			get { return _componentId; }
			set 
			{
				if (_componentId != value)
				{
					_componentId = value;
					RaisePropertyChanged();
				}
			}
		}

		[Newtonsoft.Json.JsonProperty("CalculationGroupId", Required = Newtonsoft.Json.Required.Always)]
		public int CalculationGroupId
		{
			get { return _calculationGroupId; }
			set 
			{
				if (_calculationGroupId != value)
				{
					_calculationGroupId = value;
					RaisePropertyChanged();
				}
			}
		}

		[Newtonsoft.Json.JsonProperty("ComponentPath", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string ComponentPath
		{
			get { return _componentPath; }
			set 
			{
				if (_componentPath != value)
				{
					_componentPath = value;
					RaisePropertyChanged();
				}
			}
		}

		[Newtonsoft.Json.JsonProperty("Comment", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Comment
		{
			get { return _comment; }
			set 
			{
				if (_comment != value)
				{
					_comment = value;
					RaisePropertyChanged();
				}
			}
		}

		[Newtonsoft.Json.JsonProperty("CalculationId", Required = Newtonsoft.Json.Required.Always)]
		public int CalculationId
		{
			get { return _calculationId; }
			set 
			{
				if (_calculationId != value)
				{
					_calculationId = value;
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

		[Newtonsoft.Json.JsonProperty("ComponentName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string ComponentName
		{
			get { return _componentName; }
			set 
			{
				if (_componentName != value)
				{
					_componentName = value;
					RaisePropertyChanged();
				}
			}
		}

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

		[Newtonsoft.Json.JsonProperty("Unit", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Unit
		{
			get { return _unit; }
			set 
			{
				if (_unit != value)
				{
					_unit = value;
					RaisePropertyChanged();
				}
			}
		}

		[Newtonsoft.Json.JsonProperty("CO2Biogenic", Required = Newtonsoft.Json.Required.Always)]
		public double CO2Biogenic
		{
			get { return _cO2Biogenic; }
			set 
			{
				if (_cO2Biogenic != value)
				{
					_cO2Biogenic = value;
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

		[Newtonsoft.Json.JsonProperty("FolderId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public global::System.Nullable<int> FolderId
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

		[Newtonsoft.Json.JsonProperty("EpdResults", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public LcaWrapper EpdResults
		{
			get { return _epdResults; }
			set 
			{
				if (!object.ReferenceEquals(_epdResults, value))
				{
					_epdResults = value;
					RaisePropertyChanged();
				}
			}
		}

		[Newtonsoft.Json.JsonProperty("EpdMultiplier", Required = Newtonsoft.Json.Required.Always)]
		public double EpdMultiplier
		{
			get { return _epdMultiplier; }
			set 
			{
				if (_epdMultiplier != value)
				{
					_epdMultiplier = value;
					RaisePropertyChanged();
				}
			}
		}

		public string ToJson() 
		{
			return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
		}
		
		public static ComponentsDto FromJson(string data) 
		{
			return Newtonsoft.Json.JsonConvert.DeserializeObject<ComponentsDto>(data, new Newtonsoft.Json.JsonSerializerSettings());
		}
		
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		protected virtual void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
		}
	
	}

	#pragma warning restore 114
	#pragma warning restore 472
	#pragma warning restore 1573

	#pragma warning disable 1573
	#pragma warning disable 472
	#pragma warning disable 114
	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
	public class EpdData : System.ComponentModel.INotifyPropertyChanged
	{
		private bool _needsTranslation;
		private System.Guid _uuid;
		private string _version;
		private ProcessInformation _processInformation;
		private ModelingAndValidation _modelingAndValidation;
		private AdministrativeInformation _administrativeInformation;
		private global::System.Collections.ObjectModel.ObservableCollection<InputOutputFlow> _flows;
		private global::System.Collections.ObjectModel.ObservableCollection<LciaResult> _lciaResult;

		[Newtonsoft.Json.JsonProperty("NeedsTranslation", Required = Newtonsoft.Json.Required.Always)]
		public bool NeedsTranslation
		{
			get { return _needsTranslation; }
			set 
			{
				if (_needsTranslation != value)
				{
					_needsTranslation = value;
					RaisePropertyChanged();
				}
			}
		}

		[Newtonsoft.Json.JsonProperty("Uuid", Required = Newtonsoft.Json.Required.Always)]
		[System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
		public System.Guid Uuid
		{
			get { return _uuid; }
			set 
			{
				if (_uuid != value)
				{
					_uuid = value;
					RaisePropertyChanged();
				}
			}
		}

		[Newtonsoft.Json.JsonProperty("Version", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Version
		{
			get { return _version; }
			set 
			{
				if (_version != value)
				{
					_version = value;
					RaisePropertyChanged();
				}
			}
		}

		[Newtonsoft.Json.JsonProperty("ProcessInformation", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public ProcessInformation ProcessInformation
		{
			get { return _processInformation; }
			set 
			{
				if (!object.ReferenceEquals(_processInformation, value))
				{
					_processInformation = value;
					RaisePropertyChanged();
				}
			}
		}

		[Newtonsoft.Json.JsonProperty("ModelingAndValidation", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public ModelingAndValidation ModelingAndValidation
		{
			get { return _modelingAndValidation; }
			set 
			{
				if (!object.ReferenceEquals(_modelingAndValidation, value))
				{
					_modelingAndValidation = value;
					RaisePropertyChanged();
				}
			}
		}

		[Newtonsoft.Json.JsonProperty("AdministrativeInformation", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public AdministrativeInformation AdministrativeInformation
		{
			get { return _administrativeInformation; }
			set 
			{
				if (!object.ReferenceEquals(_administrativeInformation, value))
				{
					_administrativeInformation = value;
					RaisePropertyChanged();
				}
			}
		}

		[Newtonsoft.Json.JsonProperty("Flows", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public global::System.Collections.ObjectModel.ObservableCollection<InputOutputFlow> Flows
		{
			get { return _flows; }
			set 
			{
				if (!object.ReferenceEquals(_flows, value))
				{
					_flows = value;
					RaisePropertyChanged();
				}
			}
		}

		[Newtonsoft.Json.JsonProperty("LciaResult", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public global::System.Collections.ObjectModel.ObservableCollection<LciaResult> LciaResult
		{
			get { return _lciaResult; }
			set 
			{
				if (!object.ReferenceEquals(_lciaResult, value))
				{
					_lciaResult = value;
					RaisePropertyChanged();
				}
			}
		}

		public string ToJson() 
		{
			return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
		}
		
		public static EpdData FromJson(string data) 
		{
			return Newtonsoft.Json.JsonConvert.DeserializeObject<EpdData>(data, new Newtonsoft.Json.JsonSerializerSettings());
		}
		
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		protected virtual void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
		}
	
	}

	#pragma warning restore 114
	#pragma warning restore 472
	#pragma warning restore 1573

	#pragma warning restore 1591
}
