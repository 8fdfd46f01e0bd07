namespace JalleZa.Api {
    using System = global::System;

    /// <summary>
    /// Attachments to Component are supposed to (e.g. in case of the Attachment type EPD) publish specific CO2 values that should be used for simulations.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class ComponentAttachment : System.ComponentModel.INotifyPropertyChanged
    {
        private int _id;
        private System.Guid _objectId;
        private int _projectId;
        private int _orderId;
        private Component _component;
        private int _componentId;
        private System.DateTime _uploadDate;
        private string _sourceUrl;
        private string _comment;
        private string _originalFileName;
        private ComponentAttachmentTypeEnum _componentAttachmentType;
        private long _fileSize;
        private bool _isMainImage;
        private string _mimeType;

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

        /// <summary>
        /// Unique ID of this component attachment.
        /// </summary>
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

        /// <summary>
        /// Project this component attachment belongs to.
        /// </summary>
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

        /// <summary>
        /// Order of this component attachment within the list of attachments to a component.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("OrderId", Required = Newtonsoft.Json.Required.Always)]
        public int OrderId {
            get {
                return _orderId;
            }
            set {
                if (_orderId != value)
                {
                    _orderId = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Component the component attachment is attached to.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Component", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Component Component {
            get {
                return _component;
            }
            set {
                if (_component != value)
                {
                    _component = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// ID of the component the component attachment is attached to.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("ComponentId", Required = Newtonsoft.Json.Required.Always)]
        public int ComponentId {
            get {
                return _componentId;
            }
            set {
                if (_componentId != value)
                {
                    _componentId = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Creation date.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("UploadDate", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public System.DateTime UploadDate {
            get {
                return _uploadDate;
            }
            set {
                if (_uploadDate != value)
                {
                    _uploadDate = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// URL of the origin of this attachment.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("SourceUrl", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SourceUrl {
            get {
                return _sourceUrl;
            }
            set {
                if (_sourceUrl != value)
                {
                    _sourceUrl = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Additional comment about this attachment.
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
        /// Original file name on the server where it was uploaded from, e.g. my_device_drawing.pdf. May be null in case this is a link instead of an uploaded file.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("OriginalFileName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string OriginalFileName {
            get {
                return _originalFileName;
            }
            set {
                if (_originalFileName != value)
                {
                    _originalFileName = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonProperty("ComponentAttachmentType", Required = Newtonsoft.Json.Required.Always)]
        public ComponentAttachmentTypeEnum ComponentAttachmentType {
            get {
                return _componentAttachmentType;
            }
            set {
                if (_componentAttachmentType != value)
                {
                    _componentAttachmentType = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        ///  The file's size in bytes.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("FileSize", Required = Newtonsoft.Json.Required.Always)]
        public long FileSize {
            get {
                return _fileSize;
            }
            set {
                if (_fileSize != value)
                {
                    _fileSize = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Indicates whether this is the main image for its action (thumbnail)
        /// </summary>
        [Newtonsoft.Json.JsonProperty("IsMainImage", Required = Newtonsoft.Json.Required.Always)]
        public bool IsMainImage {
            get {
                return _isMainImage;
            }
            set {
                if (_isMainImage != value)
                {
                    _isMainImage = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        ///  MIME-type of the file
        /// </summary>
        [Newtonsoft.Json.JsonProperty("MimeType", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MimeType {
            get {
                return _mimeType;
            }
            set {
                if (_mimeType != value)
                {
                    _mimeType = value;
                    RaisePropertyChanged();
                }
            }
        }

        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
        }

        public static ComponentAttachment FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ComponentAttachment>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null) {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}
