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
    public class SearchIndex : INotifyPropertyChanged
    {
        private int _id;
        private int? _folderId;
        private int _projectId;
        private string _name;
        private string _description;
        private string _projectName;
        private string _path;
        private int _componentCount;
        private int _calculationCount;
        
        [JsonProperty("Id", Required=Required.Always)]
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
        
        [JsonProperty("FolderId", Required=Required.AllowNull, NullValueHandling=NullValueHandling.Include)]
        public int? FolderId
        {
            get
            {
                return _folderId;
            }
            set
            {
                if (_folderId != value)
                {
                    _folderId = value;
                    RaisePropertyChanged();
                }
            }
        }
        
        [JsonProperty("ProjectId", Required=Required.Always)]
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
        
        [JsonProperty("Name", Required=Required.AllowNull, NullValueHandling=NullValueHandling.Include)]
        public string Name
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
        
        [JsonProperty("Description", Required=Required.AllowNull, NullValueHandling=NullValueHandling.Include)]
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                if (_description != value)
                {
                    _description = value;
                    RaisePropertyChanged();
                }
            }
        }
        
        [JsonProperty("ProjectName", Required=Required.AllowNull, NullValueHandling=NullValueHandling.Include)]
        public string ProjectName
        {
            get
            {
                return _projectName;
            }
            set
            {
                if (_projectName != value)
                {
                    _projectName = value;
                    RaisePropertyChanged();
                }
            }
        }
        
        [JsonProperty("Path", Required=Required.AllowNull, NullValueHandling=NullValueHandling.Include)]
        public string Path
        {
            get
            {
                return _path;
            }
            set
            {
                if (_path != value)
                {
                    _path = value;
                    RaisePropertyChanged();
                }
            }
        }
        
        [JsonProperty("ComponentCount", Required=Required.Always)]
        public int ComponentCount
        {
            get
            {
                return _componentCount;
            }
            set
            {
                if (_componentCount != value)
                {
                    _componentCount = value;
                    RaisePropertyChanged();
                }
            }
        }
        
        [JsonProperty("CalculationCount", Required=Required.Always)]
        public int CalculationCount
        {
            get
            {
                return _calculationCount;
            }
            set
            {
                if (_calculationCount != value)
                {
                    _calculationCount = value;
                    RaisePropertyChanged();
                }
            }
        }
        
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
        }
        
        public static SearchIndex FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<SearchIndex>(data, new Newtonsoft.Json.JsonSerializerSettings());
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
