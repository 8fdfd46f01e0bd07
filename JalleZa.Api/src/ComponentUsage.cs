namespace JalleZa.Api {
    using System = global::System;

    /// <summary>
    /// Every component of a type of which the given component was used in an ComponentRelation anywhere within this project.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class ComponentUsage : System.ComponentModel.INotifyPropertyChanged
    {
        private int _originalChildComponentId;
        private Component _childComponent;
        private int _parentComponentId;
        private Component _parentComponent;
        private int _level;

        /// <summary>
        /// ID of the component which is part of one or more component relations.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("OriginalChildComponentId", Required = Newtonsoft.Json.Required.Always)]
        public int OriginalChildComponentId {
            get {
                return _originalChildComponentId;
            }
            set {
                if (_originalChildComponentId != value)
                {
                    _originalChildComponentId = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Component matching the given ChildComponentId referenced in one or more component relations.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("ChildComponent", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Component ChildComponent {
            get {
                return _childComponent;
            }
            set {
                if (_childComponent != value)
                {
                    _childComponent = value;
                    RaisePropertyChanged();
                }
            }
        }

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
        /// Component the matching relation/usage belongs to.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("ParentComponent", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Component ParentComponent {
            get {
                return _parentComponent;
            }
            set {
                if (_parentComponent != value)
                {
                    _parentComponent = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Level at which the relation/usage can be found, where 0 is a direct sub-sub-component of &quot;This&quot; Component, 1 is a sub-sub-sub component, and so on.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Level", Required = Newtonsoft.Json.Required.Always)]
        public int Level {
            get {
                return _level;
            }
            set {
                if (_level != value)
                {
                    _level = value;
                    RaisePropertyChanged();
                }
            }
        }

        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
        }

        public static ComponentUsage FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ComponentUsage>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null) {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}
