using System.Runtime.CompilerServices;
using System.CodeDom.Compiler;

namespace JalleZa.Api
{
    using System = global::System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Dynamic;
    using System.Linq;
    using Newtonsoft.Json;
    
    
    
    [GeneratedCode("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class ProjectSet : INotifyPropertyChanged
    {
        private Project _project;
        private ObservableCollection<Component> _components;
        private ObservableCollection<ComponentRelation> _componentRelations;
        private ObservableCollection<Calculation> _calculations;
        private ObservableCollection<CalculationGroup> _calculationGroups;
        private ObservableCollection<CalculationGroupComponent> _calculationGroupComponents;
        private ObservableCollection<Project> _projects;
        private ObservableCollection<Folder> _folders;
        private ObservableCollection<CalculationAttachment> _calculationAttachments;
        private ObservableCollection<ComponentAttachment> _componentAttachments;
        private ObservableCollection<CollectionItem> _collectionItems;
        private ObservableCollection<Collection> _collections;
        
        [JsonProperty("Project", Required=Required.AllowNull, NullValueHandling=NullValueHandling.Include)]
        public Project Project
        {
            get
            {
                return _project;
            }
            set
            {
                if (_project != value)
                {
                    _project = value;
                    RaisePropertyChanged();
                }
            }
        }
        
        [JsonProperty("Components", Required=Required.AllowNull, NullValueHandling=NullValueHandling.Include)]
        public ObservableCollection<Component> Components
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
        
        [JsonProperty("ComponentRelations", Required=Required.AllowNull, NullValueHandling=NullValueHandling.Include)]
        public ObservableCollection<ComponentRelation> ComponentRelations
        {
            get
            {
                return _componentRelations;
            }
            set
            {
                if (_componentRelations != value)
                {
                    _componentRelations = value;
                    RaisePropertyChanged();
                }
            }
        }
        
        [JsonProperty("Calculations", Required=Required.AllowNull, NullValueHandling=NullValueHandling.Include)]
        public ObservableCollection<Calculation> Calculations
        {
            get
            {
                return _calculations;
            }
            set
            {
                if (_calculations != value)
                {
                    _calculations = value;
                    RaisePropertyChanged();
                }
            }
        }
        
        [JsonProperty("CalculationGroups", Required=Required.AllowNull, NullValueHandling=NullValueHandling.Include)]
        public ObservableCollection<CalculationGroup> CalculationGroups
        {
            get
            {
                return _calculationGroups;
            }
            set
            {
                if (_calculationGroups != value)
                {
                    _calculationGroups = value;
                    RaisePropertyChanged();
                }
            }
        }
        
        [JsonProperty("CalculationGroupComponents", Required=Required.AllowNull, NullValueHandling=NullValueHandling.Include)]
        public ObservableCollection<CalculationGroupComponent> CalculationGroupComponents
        {
            get
            {
                return _calculationGroupComponents;
            }
            set
            {
                if (_calculationGroupComponents != value)
                {
                    _calculationGroupComponents = value;
                    RaisePropertyChanged();
                }
            }
        }
        
        [JsonProperty("Projects", Required=Required.AllowNull, NullValueHandling=NullValueHandling.Include)]
        public ObservableCollection<Project> Projects
        {
            get
            {
                return _projects;
            }
            set
            {
                if (_projects != value)
                {
                    _projects = value;
                    RaisePropertyChanged();
                }
            }
        }
        
        [JsonProperty("Folders", Required=Required.AllowNull, NullValueHandling=NullValueHandling.Include)]
        public ObservableCollection<Folder> Folders
        {
            get
            {
                return _folders;
            }
            set
            {
                if (_folders != value)
                {
                    _folders = value;
                    RaisePropertyChanged();
                }
            }
        }
        
        [JsonProperty("CalculationAttachments", Required=Required.AllowNull, NullValueHandling=NullValueHandling.Include)]
        public ObservableCollection<CalculationAttachment> CalculationAttachments
        {
            get
            {
                return _calculationAttachments;
            }
            set
            {
                if (_calculationAttachments != value)
                {
                    _calculationAttachments = value;
                    RaisePropertyChanged();
                }
            }
        }
        
        [JsonProperty("ComponentAttachments", Required=Required.AllowNull, NullValueHandling=NullValueHandling.Include)]
        public ObservableCollection<ComponentAttachment> ComponentAttachments
        {
            get
            {
                return _componentAttachments;
            }
            set
            {
                if (_componentAttachments != value)
                {
                    _componentAttachments = value;
                    RaisePropertyChanged();
                }
            }
        }
        
        [JsonProperty("CollectionItems", Required=Required.AllowNull, NullValueHandling=NullValueHandling.Include)]
        public ObservableCollection<CollectionItem> CollectionItems
        {
            get
            {
                return _collectionItems;
            }
            set
            {
                if (_collectionItems != value)
                {
                    _collectionItems = value;
                    RaisePropertyChanged();
                }
            }
        }
        
        [JsonProperty("Collections", Required=Required.AllowNull, NullValueHandling=NullValueHandling.Include)]
        public ObservableCollection<Collection> Collections
        {
            get
            {
                return _collections;
            }
            set
            {
                if (_collections != value)
                {
                    _collections = value;
                    RaisePropertyChanged();
                }
            }
        }
        
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
        }
        
        public static ProjectSet FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ProjectSet>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
        
        public event PropertyChangedEventHandler PropertyChanged;
    
        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
        
        public void LinkEntities()
        {
            var calculations = Calculations ?? new ObservableCollection<Calculation>();
            var calculationGroups = CalculationGroups ?? new ObservableCollection<CalculationGroup>();
            var calculationGroupComponents = CalculationGroupComponents ?? new ObservableCollection<CalculationGroupComponent>();
            var calculationAttachments = CalculationAttachments ?? new ObservableCollection<CalculationAttachment>();
            var componentAttachments = ComponentAttachments ?? new ObservableCollection<ComponentAttachment>();
            var collectionItems = CollectionItems ?? new ObservableCollection<CollectionItem>();
            var components = Components ?? new ObservableCollection<Component>();
            var folders = Folders ?? new ObservableCollection<Folder>();
            var collections = Collections ?? new ObservableCollection<Collection>();
            var calculationsLookup = calculations.ToDictionary(c => c.Id);
            var calculationGroupsLookup = calculationGroups.ToLookup(c => c.CalculationId);
            var calculationGroupCompLookup = calculationGroupComponents.ToLookup(c => c.CalculationGroupId);
            var calculationAttachmentsLookup = calculationAttachments.ToLookup(c => c.CalculationId);
            var componentAttachmentsLookup = componentAttachments.ToLookup(c => c.ComponentId);
            var collectionItemLookup = collectionItems.ToLookup(c => c.CollectionId);
            var componentsLookup = components.ToDictionary(c => c.Id);
            var foldersLookup = folders.ToDictionary(c => c.Id);
            foreach (var calculation in calculations)
            {
                calculation.CalculationGroups = calculationGroupsLookup[calculation.Id]?.ToObservableCollection() ?? new ObservableCollection<CalculationGroup>();
                calculation.Attachments = calculationAttachmentsLookup[calculation.Id]?.ToObservableCollection() ?? new ObservableCollection<CalculationAttachment>();
                foreach (var calculationGroup in calculation.CalculationGroups)
                {
                    calculationGroup.Components = calculationGroupCompLookup[calculationGroup.Id]?.ToObservableCollection() ?? new ObservableCollection<CalculationGroupComponent>();
                }
            }
            foreach (var component in components)
            {
                component.Attachments = componentAttachmentsLookup[component.Id]?.ToObservableCollection() ?? new ObservableCollection<ComponentAttachment>();
            }
            foreach (var calculationGroupComponent in calculationGroupComponents)
            {
                calculationGroupComponent.Component = componentsLookup.ValueOrDefault(calculationGroupComponent.ComponentId);
            }
            foreach (var collection in collections)
            {
                collection.CollectionItems = collectionItemLookup[collection.Id]?.ToObservableCollection() ?? new ObservableCollection<CollectionItem>();
                foreach (var collectionItem in collection.CollectionItems)
                {
                    if (collectionItem.ComponentId.HasValue) {
                        collectionItem.Component = componentsLookup.ValueOrDefault(collectionItem.ComponentId.Value);
                    }
                    if (collectionItem.CalculationId.HasValue) {
                        collectionItem.Calculation = calculationsLookup.ValueOrDefault(collectionItem.CalculationId.Value);
                    }
                }
            }
            if (this.Project != null){
                this.Project.Components = components;
                this.Project.Calculations = calculations;
                this.Project.Collections = collections;
            }
        }
    }

}
