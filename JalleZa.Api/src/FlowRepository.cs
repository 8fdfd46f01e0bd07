using System.Runtime.CompilerServices;
using System.CodeDom.Compiler;

namespace JalleZa.Api
{
    using System = global::System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Dynamic;
    using Newtonsoft.Json;
    
    
    
    [GeneratedCode("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class FlowRepository : INotifyPropertyChanged
    {
        private ObservableCollection<Flow> _flows;
        
        [JsonProperty("Flows", Required=Required.AllowNull, NullValueHandling=NullValueHandling.Include)]
        public ObservableCollection<Flow> Flows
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
        
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
        }
        
        public static FlowRepository FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<FlowRepository>(data, new Newtonsoft.Json.JsonSerializerSettings());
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
