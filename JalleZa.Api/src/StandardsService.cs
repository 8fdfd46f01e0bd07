using System.Runtime.CompilerServices;
using System.CodeDom.Compiler;

namespace JalleZa.Api
{
    using System = global::System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Dynamic;
    using Newtonsoft.Json;
    
    
    
    [GeneratedCode("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class StandardsService : INotifyPropertyChanged
    {
        private FlowRepository _flows;
        private UnitRepository _units;
        private LciaMethodRepository _lciaMethods;
        private StandardRepository _standards;
        private DatabaseRepository _databases;
        private OkobaudatRepository _categoryRepository;
        
        [JsonProperty("Flows", Required=Required.AllowNull, NullValueHandling=NullValueHandling.Include)]
        public FlowRepository Flows
        {
            get
            {
                return _flows;
            }
            set
            {
                if (_flows != value)
                {
                    _flows = value;
                    RaisePropertyChanged();
                }
            }
        }
        
        [JsonProperty("Units", Required=Required.AllowNull, NullValueHandling=NullValueHandling.Include)]
        public UnitRepository Units
        {
            get
            {
                return _units;
            }
            set
            {
                if (_units != value)
                {
                    _units = value;
                    RaisePropertyChanged();
                }
            }
        }
        
        [JsonProperty("LciaMethods", Required=Required.AllowNull, NullValueHandling=NullValueHandling.Include)]
        public LciaMethodRepository LciaMethods
        {
            get
            {
                return _lciaMethods;
            }
            set
            {
                if (_lciaMethods != value)
                {
                    _lciaMethods = value;
                    RaisePropertyChanged();
                }
            }
        }
        
        [JsonProperty("Standards", Required=Required.AllowNull, NullValueHandling=NullValueHandling.Include)]
        public StandardRepository Standards
        {
            get
            {
                return _standards;
            }
            set
            {
                if (_standards != value)
                {
                    _standards = value;
                    RaisePropertyChanged();
                }
            }
        }
        
        [JsonProperty("Databases", Required=Required.AllowNull, NullValueHandling=NullValueHandling.Include)]
        public DatabaseRepository Databases
        {
            get
            {
                return _databases;
            }
            set
            {
                if (_databases != value)
                {
                    _databases = value;
                    RaisePropertyChanged();
                }
            }
        }
        
        [JsonProperty("CategoryRepository", Required=Required.AllowNull, NullValueHandling=NullValueHandling.Include)]
        public OkobaudatRepository CategoryRepository
        {
            get
            {
                return _categoryRepository;
            }
            set
            {
                if (_categoryRepository != value)
                {
                    _categoryRepository = value;
                    RaisePropertyChanged();
                }
            }
        }
        
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
        }
        
        public static StandardsService FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<StandardsService>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
        
        public event PropertyChangedEventHandler PropertyChanged;
    
        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }

}
