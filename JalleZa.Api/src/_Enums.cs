using System.CodeDom.Compiler;
using System.Runtime.Serialization;

namespace JalleZa.Api
{
    public interface IRangeComputable
    {
        int Id { get; set; }
        
        RangeValue CostRangeValue { get; set; }
        RangeValue MpgCostRangeValue { get; set; }
        [System.Obsolete]
        RangeValue Co2EmbodiedRangeValue { get; set; }
        RangeValue Co2SequesteredRangeValue { get; set; }
        RangeValue WeightRangeValue { get; set; }
        RangeValue ARangeValue { get; set; }
        RangeValue BRangeValue { get; set; }
        RangeValue CRangeValue { get; set; }
        RangeValue DRangeValue { get; set; }
    }

    public interface IMessage
    {
        EventType Event { get; }
        int? ProjectId { get; }
        int? UserId { get; }
        string ConnectionId { get; }
        System.DateTime DateTime { get; }
    }

    public interface IHubConnectionUpdater
    {
        string ConnectionId { get; set; }
    }

    [GeneratedCode("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum UnitSymbol
    {
        [EnumMember(Value = @"kg")]
        Kg = 0,
        [EnumMember(Value = @"m")]
        M = 1,
        [EnumMember(Value = @"m2")]
        M2 = 2,
        [EnumMember(Value = @"m3")]
        M3 = 3,
        [EnumMember(Value = @"pcs")]
        Pcs = 4,
        [EnumMember(Value = @"MJ")]
        MJ = 5,
        [EnumMember(Value = @"yr")]
        Yr = 6,
        [EnumMember(Value = @"qty")]
        Qty = 7,
        [EnumMember(Value = @"tkm")]
        Tkm = 8,
        [EnumMember(Value = @"lm")]
        Lm = 9,
    }

    [GeneratedCode("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum ProjectStatusEnum
    {
        [EnumMember(Value = @"Undefined")]
        Undefined = 0,
        [EnumMember(Value = @"Concept")]
        Concept = 1,
        [EnumMember(Value = @"Design")]
        Design = 2,
        [EnumMember(Value = @"Construction")]
        Construction = 3,
        [EnumMember(Value = @"Built")]
        Built = 4,
    }

    [GeneratedCode("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum UnitType
    {
        [EnumMember(Value = @"Mass")]
        Mass = 0,
        [EnumMember(Value = @"Length")]
        Length = 1,
        [EnumMember(Value = @"Area")]
        Area = 2,
        [EnumMember(Value = @"Volume")]
        Volume = 3,
        [EnumMember(Value = @"NumberOfPieces")]
        NumberOfPieces = 4,
        [EnumMember(Value = @"NetCalorificValue")]
        NetCalorificValue = 5,
        [EnumMember(Value = @"Duration")]
        Duration = 6,
        [EnumMember(Value = @"UnknownUnit")]
        UnknownUnit = 7,
        [EnumMember(Value = @"GoodsTransport")]
        GoodsTransport = 8,
        [EnumMember(Value = @"GrossCalorificValue")]
        GrossCalorificValue = 9,
        [EnumMember(Value = @"Exergy")]
        Exergy = 10,
        [EnumMember(Value = @"SteelAndIronMaterials")]
        SteelAndIronMaterials = 11,
        [EnumMember(Value = @"BiogenicCarbonContentInProduct")]
        BiogenicCarbonContentInProduct = 12,
        [EnumMember(Value = @"BiogenicCarbonContentInPackaging")]
        BiogenicCarbonContentInPackaging = 13,
        [EnumMember(Value = @"Light")]
        Light = 14,
    }

    [GeneratedCode("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum StandardName
    {
        [EnumMember(Value = @"En15804A2Ef30")]
        En15804A2Ef30 = 0,
        [EnumMember(Value = @"Iso14025")]
        Iso14025 = 1,
        [EnumMember(Value = @"En15804A1")]
        En15804A1 = 2,
        [EnumMember(Value = @"En16485")]
        En16485 = 3,
        [EnumMember(Value = @"En15804A2Ef31")]
        En15804A2Ef31 = 4,
    }

    [GeneratedCode("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum FlowName
    {
        [EnumMember(Value = @"PERE")]
        PERE = 0,
        [EnumMember(Value = @"PERM")]
        PERM = 1,
        [EnumMember(Value = @"PERT")]
        PERT = 2,
        [EnumMember(Value = @"PENRE")]
        PENRE = 3,
        [EnumMember(Value = @"PENRM")]
        PENRM = 4,
        [EnumMember(Value = @"PENRT")]
        PENRT = 5,
        [EnumMember(Value = @"SM")]
        SM = 6,
        [EnumMember(Value = @"RSF")]
        RSF = 7,
        [EnumMember(Value = @"NRSF")]
        NRSF = 8,
        [EnumMember(Value = @"FW")]
        FW = 9,
        [EnumMember(Value = @"HWD")]
        HWD = 10,
        [EnumMember(Value = @"NHWD")]
        NHWD = 11,
        [EnumMember(Value = @"RWD")]
        RWD = 12,
        [EnumMember(Value = @"CRU")]
        CRU = 13,
        [EnumMember(Value = @"MFR")]
        MFR = 14,
        [EnumMember(Value = @"MER")]
        MER = 15,
        [EnumMember(Value = @"EEE")]
        EEE = 16,
        [EnumMember(Value = @"EET")]
        EET = 17,
    }

    [GeneratedCode("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum LciaFramework
    {
        [EnumMember(Value = @"A2EF31")]
        A2EF31 = 0,
        [EnumMember(Value = @"A2EF30")]
        A2EF30 = 1,
        [EnumMember(Value = @"A1")]
        A1 = 2,
        [EnumMember(Value = @"SCAN")]
        SCAN = 3,
        [EnumMember(Value = @"NL")]
        NL = 4,
        [EnumMember(Value = @"SCANEF31")]
        SCANEF31 = 5,
    }

    [GeneratedCode("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum FlowCategoryType
    {
        [EnumMember(Value = @"EnergyInputs")]
        EnergyInputs = 0,
        [EnumMember(Value = @"EnergyOutputs")]
        EnergyOutputs = 1,
        [EnumMember(Value = @"WasteOutputs")]
        WasteOutputs = 2,
        [EnumMember(Value = @"WaterInputs")]
        WaterInputs = 3,
        [EnumMember(Value = @"MaterialOutputs")]
        MaterialOutputs = 4,
        [EnumMember(Value = @"MaterialInputs")]
        MaterialInputs = 5,
    }

    [GeneratedCode("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum LciaCategoryType
    {
        [EnumMember(Value = @"ClimateChange")]
        ClimateChange = 0,
        [EnumMember(Value = @"OzoneDepletion")]
        OzoneDepletion = 1,
        [EnumMember(Value = @"Acidification")]
        Acidification = 2,
        [EnumMember(Value = @"Eutrophication")]
        Eutrophication = 3,
        [EnumMember(Value = @"PhotochemicalOzoneFormation")]
        PhotochemicalOzoneFormation = 4,
        [EnumMember(Value = @"HumanToxicity")]
        HumanToxicity = 5,
        [EnumMember(Value = @"Ecotoxicity")]
        Ecotoxicity = 6,
        [EnumMember(Value = @"ResourceDepletion")]
        ResourceDepletion = 7,
        [EnumMember(Value = @"WaterUse")]
        WaterUse = 8,
        [EnumMember(Value = @"LandUse")]
        LandUse = 9,
        [EnumMember(Value = @"ParticulateMatter")]
        ParticulateMatter = 10,
        [EnumMember(Value = @"IonizingRadiation")]
        IonizingRadiation = 11,
        [EnumMember(Value = @"Economic")]
        Economic = 12,
    }

    [GeneratedCode("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum LciaMethodShortName
    {
        [EnumMember(Value = @"GWPtotal")]
        GWPtotal = 0,
        [EnumMember(Value = @"GWPfossil")]
        GWPfossil = 1,
        [EnumMember(Value = @"GWPbiogenic")]
        GWPbiogenic = 2,
        [EnumMember(Value = @"GWPluluc")]
        GWPluluc = 3,
        [EnumMember(Value = @"GWP")]
        GWP = 4,
        [EnumMember(Value = @"GWPIOBC")]
        GWPIOBC = 5,
        [EnumMember(Value = @"ODP")]
        ODP = 6,
        [EnumMember(Value = @"AP")]
        AP = 7,
        [EnumMember(Value = @"EPfreshwater")]
        EPfreshwater = 8,
        [EnumMember(Value = @"EPmarine")]
        EPmarine = 9,
        [EnumMember(Value = @"EPterrestrial")]
        EPterrestrial = 10,
        [EnumMember(Value = @"EP")]
        EP = 11,
        [EnumMember(Value = @"POCP")]
        POCP = 12,
        [EnumMember(Value = @"HTPc")]
        HTPc = 13,
        [EnumMember(Value = @"HTPnc")]
        HTPnc = 14,
        [EnumMember(Value = @"HTPNL")]
        HTPNL = 15,
        [EnumMember(Value = @"ETPfw")]
        ETPfw = 16,
        [EnumMember(Value = @"FAETPNL")]
        FAETPNL = 17,
        [EnumMember(Value = @"TETPNL")]
        TETPNL = 18,
        [EnumMember(Value = @"MAETPNL")]
        MAETPNL = 19,
        [EnumMember(Value = @"ADPF")]
        ADPF = 20,
        [EnumMember(Value = @"ADPE")]
        ADPE = 21,
        [EnumMember(Value = @"WDP")]
        WDP = 22,
        [EnumMember(Value = @"SQP")]
        SQP = 23,
        [EnumMember(Value = @"PM")]
        PM = 24,
        [EnumMember(Value = @"IRP")]
        IRP = 25,
        [EnumMember(Value = @"ECINL")]
        ECINL = 26,
    }
}

public enum EventType
{
    Undefined = 0,
    ProjectCreated = 1,
    ProjectUpdated = 2,
    ProjectDeleted = 3,
    FolderCreated = 4,
    FolderDeleted = 5,
    FolderMoved = 6,
    FolderUpdated = 7,
    CalculationGroupCreated = 8,
    CalculationGroupDeleted = 9,
    CalculationGroupMoved = 10,
    CalculationGroupUpdated = 11,
    CalculationCreated = 12,
    CalculationDeleted = 13,
    CalculationUpdated = 14,
    ComponentCreated = 15,
    ComponentDeleted = 16,
    ComponentUpdated = 17,
    CalculationGroupComponentCreated = 18,
    CalculationGroupComponentDeleted = 19,
    CalculationGroupComponentUpdated = 20,
    ComponentRelationsUpdated = 21,
    ComponentRelationAdded = 22,
    ComponentRelationDeleted = 23,
    UserLoggedOn = 24,
    UserLoggedOff = 25,
    HierarchyUpdated = 26,
    InventoryUpdated = 31,
    ComponentAttachmentCreated = 32,
    ComponentAttachmentDeleted = 33,
    InventoryGroupCreate = 34,
    InventoryGroupUpdate = 35,
    InventoryCreated = 36,
    InventoryUpdate = 37,
    InventoryPropertyCreated = 38,
    CalculationGroupOrderUpdate = 39,
    CalculationUpdatedInventory = 40,
    HierarchyCreated = 41,
    OrganisationCreated = 42,
    OrganisationDeleted = 43,
    OrganisationUpdated = 44,
    OrganisationUserCreated = 45,
    OrganisationUserUpdated = 46,
    OrganisationUserDeleted = 47,
    ProjectOrganisationCreated = 48,
    ProjectOrganisationUpdated = 49,
    ProjectOrganisationDeleted = 50,
    CollectionCreated = 51,
    CollectionUpdated = 52,
    CollectionDeleted = 53,
    CollectionItemAdded = 55,
    CollectionItemDeleted = 56,
    CollectionOrdinalsUpdated = 57,
    CalculationCopied = 58,
    CalculationSync = 59,
    ComponentAttachmentOrderUpdated = 60,
    ComponentAttachmentUpdated = 61,
    CalculationAttachmentUpdated = 62,
    CalculationAttachmenOrderUpdated = 63,
    CalculationAttachmentCreated = 64,
    CalculationAttachmentDeleted = 65,
    UserCreated = 66,
    UserDeleted = 67,
    CalculationGroupComponentMoved = 68,
    CalculationPublished = 69,
}
