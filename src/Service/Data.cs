namespace Cyvavio.Service {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// MapData は、atWar.Data.MapData に関するデータ コントラクトです。
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name="MapData", Namespace="http://schemas.datacontract.org/2004/07/atWar.Data")]
    public class MapData : AWActiveRecordOfMapDataCGxnkJlm {
            private bool AllowScenariosField;
    
            private int BackgroundHeightField;
    
            private int BackgroundWidthField;
    
            private int CategoryIdField;
    
            private int CountriesCountField;
    
            private int CreatorIdField;
    
            private string CreatorNameField;
    
            private System.DateTime DateCreatedField;
    
            private System.DateTime DateModifiedField;
    
            private string DescriptionField;
    
            private int HeightField;
    
            private int IdField;
    
            private bool IsCloneableField;
    
            private bool IsDeletedField;
    
            private bool IsFeaturedField;
    
            private bool IsFlatField;
    
            private bool IsPublishedField;
    
            private bool IsRatedField;
    
            private bool IsVisibleField;
    
            private bool LimitToOwnUnitsOnlyField;
    
            private string NameField;
    
            private System.Collections.ObjectModel.ObservableCollection<int> PermissionUserIdsListField;
    
            private bool PlayableWithoutScenarioField;
    
            private int PlaysField;
    
            private int PopulationMultiplierField;
    
            private System.DateTime PromotedUntilField;
    
            private string PrototypeCreatorField;
    
            private int PrototypeIdField;
    
            private string PrototypeNameField;
    
            private double RatingField;
    
            private int SPMultiplierField;
    
            private bool UseTilesField;
    
            private double UserRatingField;
    
            private int VersionBackgroundField;
    
            private int VersionDataField;
    
            private int VersionPathsField;
    
            private int WidthField;

            /// <summary>
            /// AllowScenariosField メンバーに値を設定したり、またはその値を取得します。
            /// </summary>
            [DataMemberAttribute()]
            public bool AllowScenarios {
                get {
                    return this.AllowScenariosField;
                }
                set {
                    if ((this.AllowScenariosField.Equals(value) != true)) {
                        this.AllowScenariosField = value;
                        this.RaisePropertyChanged("AllowScenarios");
                    }
                }
            }

            /// <summary>
            /// BackgroundHeightField メンバーに値を設定したり、またはその値を取得します。
            /// </summary>
            [DataMemberAttribute()]
            public int BackgroundHeight {
                get {
                    return this.BackgroundHeightField;
                }
                set {
                    if ((this.BackgroundHeightField.Equals(value) != true)) {
                        this.BackgroundHeightField = value;
                        this.RaisePropertyChanged("BackgroundHeight");
                    }
                }
            }

            /// <summary>
            /// BackgroundWidthField メンバーに値を設定したり、またはその値を取得します。
            /// </summary>
            [DataMemberAttribute()]
            public int BackgroundWidth {
                get {
                    return this.BackgroundWidthField;
                }
                set {
                    if ((this.BackgroundWidthField.Equals(value) != true)) {
                        this.BackgroundWidthField = value;
                        this.RaisePropertyChanged("BackgroundWidth");
                    }
                }
            }

            /// <summary>
            /// CategoryIdField メンバーに値を設定したり、またはその値を取得します。
            /// </summary>
            [DataMemberAttribute()]
            public int CategoryId {
                get {
                    return this.CategoryIdField;
                }
                set {
                    if ((this.CategoryIdField.Equals(value) != true)) {
                        this.CategoryIdField = value;
                        this.RaisePropertyChanged("CategoryId");
                    }
                }
            }

            /// <summary>
            /// CountriesCountField メンバーに値を設定したり、またはその値を取得します。
            /// </summary>
            [DataMemberAttribute()]
            public int CountriesCount {
                get {
                    return this.CountriesCountField;
                }
                set {
                    if ((this.CountriesCountField.Equals(value) != true)) {
                        this.CountriesCountField = value;
                        this.RaisePropertyChanged("CountriesCount");
                    }
                }
            }

            /// <summary>
            /// CreatorIdField メンバーに値を設定したり、またはその値を取得します。
            /// </summary>
            [DataMemberAttribute()]
            public int CreatorId {
                get {
                    return this.CreatorIdField;
                }
                set {
                    if ((this.CreatorIdField.Equals(value) != true)) {
                        this.CreatorIdField = value;
                        this.RaisePropertyChanged("CreatorId");
                    }
                }
            }

            /// <summary>
            /// CreatorNameField メンバーに値を設定したり、またはその値を取得します。
            /// </summary>
            [DataMemberAttribute()]
            public string CreatorName {
                get {
                    return this.CreatorNameField;
                }
                set {
                    if ((object.ReferenceEquals(this.CreatorNameField, value) != true)) {
                        this.CreatorNameField = value;
                        this.RaisePropertyChanged("CreatorName");
                    }
                }
            }

            /// <summary>
            /// DateCreatedField メンバーに値を設定したり、またはその値を取得します。
            /// </summary>
            [DataMemberAttribute()]
            public System.DateTime DateCreated {
                get {
                    return this.DateCreatedField;
                }
                set {
                    if ((this.DateCreatedField.Equals(value) != true)) {
                        this.DateCreatedField = value;
                        this.RaisePropertyChanged("DateCreated");
                    }
                }
            }

            /// <summary>
            /// DateModifiedField メンバーに値を設定したり、またはその値を取得します。
            /// </summary>
            [DataMemberAttribute()]
            public System.DateTime DateModified {
                get {
                    return this.DateModifiedField;
                }
                set {
                    if ((this.DateModifiedField.Equals(value) != true)) {
                        this.DateModifiedField = value;
                        this.RaisePropertyChanged("DateModified");
                    }
                }
            }

            /// <summary>
            /// DescriptionField メンバーに値を設定したり、またはその値を取得します。
            /// </summary>
            [DataMemberAttribute()]
            public string Description {
                get {
                    return this.DescriptionField;
                }
                set {
                    if ((object.ReferenceEquals(this.DescriptionField, value) != true)) {
                        this.DescriptionField = value;
                        this.RaisePropertyChanged("Description");
                    }
                }
            }

            /// <summary>
            /// HeightField メンバーに値を設定したり、またはその値を取得します。
            /// </summary>
            [DataMemberAttribute()]
            public int Height {
                get {
                    return this.HeightField;
                }
                set {
                    if ((this.HeightField.Equals(value) != true)) {
                        this.HeightField = value;
                        this.RaisePropertyChanged("Height");
                    }
                }
            }

            /// <summary>
            /// IdField メンバーに値を設定したり、またはその値を取得します。
            /// </summary>
            [DataMemberAttribute()]
            public int Id {
                get {
                    return this.IdField;
                }
                set {
                    if ((this.IdField.Equals(value) != true)) {
                        this.IdField = value;
                        this.RaisePropertyChanged("Id");
                    }
                }
            }

            /// <summary>
            /// IsCloneableField メンバーに値を設定したり、またはその値を取得します。
            /// </summary>
            [DataMemberAttribute()]
            public bool IsCloneable {
                get {
                    return this.IsCloneableField;
                }
                set {
                    if ((this.IsCloneableField.Equals(value) != true)) {
                        this.IsCloneableField = value;
                        this.RaisePropertyChanged("IsCloneable");
                    }
                }
            }

            /// <summary>
            /// IsDeletedField メンバーに値を設定したり、またはその値を取得します。
            /// </summary>
            [DataMemberAttribute()]
            public bool IsDeleted {
                get {
                    return this.IsDeletedField;
                }
                set {
                    if ((this.IsDeletedField.Equals(value) != true)) {
                        this.IsDeletedField = value;
                        this.RaisePropertyChanged("IsDeleted");
                    }
                }
            }

            /// <summary>
            /// IsFeaturedField メンバーに値を設定したり、またはその値を取得します。
            /// </summary>
            [DataMemberAttribute()]
            public bool IsFeatured {
                get {
                    return this.IsFeaturedField;
                }
                set {
                    if ((this.IsFeaturedField.Equals(value) != true)) {
                        this.IsFeaturedField = value;
                        this.RaisePropertyChanged("IsFeatured");
                    }
                }
            }

            /// <summary>
            /// IsFlatField メンバーに値を設定したり、またはその値を取得します。
            /// </summary>
            [DataMemberAttribute()]
            public bool IsFlat {
                get {
                    return this.IsFlatField;
                }
                set {
                    if ((this.IsFlatField.Equals(value) != true)) {
                        this.IsFlatField = value;
                        this.RaisePropertyChanged("IsFlat");
                    }
                }
            }

            /// <summary>
            /// IsPublishedField メンバーに値を設定したり、またはその値を取得します。
            /// </summary>
            [DataMemberAttribute()]
            public bool IsPublished {
                get {
                    return this.IsPublishedField;
                }
                set {
                    if ((this.IsPublishedField.Equals(value) != true)) {
                        this.IsPublishedField = value;
                        this.RaisePropertyChanged("IsPublished");
                    }
                }
            }

            /// <summary>
            /// IsRatedField メンバーに値を設定したり、またはその値を取得します。
            /// </summary>
            [DataMemberAttribute()]
            public bool IsRated {
                get {
                    return this.IsRatedField;
                }
                set {
                    if ((this.IsRatedField.Equals(value) != true)) {
                        this.IsRatedField = value;
                        this.RaisePropertyChanged("IsRated");
                    }
                }
            }

            /// <summary>
            /// IsVisibleField メンバーに値を設定したり、またはその値を取得します。
            /// </summary>
            [DataMemberAttribute()]
            public bool IsVisible {
                get {
                    return this.IsVisibleField;
                }
                set {
                    if ((this.IsVisibleField.Equals(value) != true)) {
                        this.IsVisibleField = value;
                        this.RaisePropertyChanged("IsVisible");
                    }
                }
            }

            /// <summary>
            /// LimitToOwnUnitsOnlyField メンバーに値を設定したり、またはその値を取得します。
            /// </summary>
            [DataMemberAttribute()]
            public bool LimitToOwnUnitsOnly {
                get {
                    return this.LimitToOwnUnitsOnlyField;
                }
                set {
                    if ((this.LimitToOwnUnitsOnlyField.Equals(value) != true)) {
                        this.LimitToOwnUnitsOnlyField = value;
                        this.RaisePropertyChanged("LimitToOwnUnitsOnly");
                    }
                }
            }

            /// <summary>
            /// NameField メンバーに値を設定したり、またはその値を取得します。
            /// </summary>
            [DataMemberAttribute()]
            public string Name {
                get {
                    return this.NameField;
                }
                set {
                    if ((object.ReferenceEquals(this.NameField, value) != true)) {
                        this.NameField = value;
                        this.RaisePropertyChanged("Name");
                    }
                }
            }

            /// <summary>
            /// PermissionUserIdsListField メンバーに値を設定したり、またはその値を取得します。
            /// </summary>
            [DataMemberAttribute()]
            public System.Collections.ObjectModel.ObservableCollection<int> PermissionUserIdsList {
                get {
                    return this.PermissionUserIdsListField;
                }
                set {
                    if ((object.ReferenceEquals(this.PermissionUserIdsListField, value) != true)) {
                        this.PermissionUserIdsListField = value;
                        this.RaisePropertyChanged("PermissionUserIdsList");
                    }
                }
            }

            /// <summary>
            /// PlayableWithoutScenarioField メンバーに値を設定したり、またはその値を取得します。
            /// </summary>
            [DataMemberAttribute()]
            public bool PlayableWithoutScenario {
                get {
                    return this.PlayableWithoutScenarioField;
                }
                set {
                    if ((this.PlayableWithoutScenarioField.Equals(value) != true)) {
                        this.PlayableWithoutScenarioField = value;
                        this.RaisePropertyChanged("PlayableWithoutScenario");
                    }
                }
            }

            /// <summary>
            /// PlaysField メンバーに値を設定したり、またはその値を取得します。
            /// </summary>
            [DataMemberAttribute()]
            public int Plays {
                get {
                    return this.PlaysField;
                }
                set {
                    if ((this.PlaysField.Equals(value) != true)) {
                        this.PlaysField = value;
                        this.RaisePropertyChanged("Plays");
                    }
                }
            }

            /// <summary>
            /// PopulationMultiplierField メンバーに値を設定したり、またはその値を取得します。
            /// </summary>
            [DataMemberAttribute()]
            public int PopulationMultiplier {
                get {
                    return this.PopulationMultiplierField;
                }
                set {
                    if ((this.PopulationMultiplierField.Equals(value) != true)) {
                        this.PopulationMultiplierField = value;
                        this.RaisePropertyChanged("PopulationMultiplier");
                    }
                }
            }

            /// <summary>
            /// PromotedUntilField メンバーに値を設定したり、またはその値を取得します。
            /// </summary>
            [DataMemberAttribute()]
            public System.DateTime PromotedUntil {
                get {
                    return this.PromotedUntilField;
                }
                set {
                    if ((this.PromotedUntilField.Equals(value) != true)) {
                        this.PromotedUntilField = value;
                        this.RaisePropertyChanged("PromotedUntil");
                    }
                }
            }

            /// <summary>
            /// PrototypeCreatorField メンバーに値を設定したり、またはその値を取得します。
            /// </summary>
            [DataMemberAttribute()]
            public string PrototypeCreator {
                get {
                    return this.PrototypeCreatorField;
                }
                set {
                    if ((object.ReferenceEquals(this.PrototypeCreatorField, value) != true)) {
                        this.PrototypeCreatorField = value;
                        this.RaisePropertyChanged("PrototypeCreator");
                    }
                }
            }

            /// <summary>
            /// PrototypeIdField メンバーに値を設定したり、またはその値を取得します。
            /// </summary>
            [DataMemberAttribute()]
            public int PrototypeId {
                get {
                    return this.PrototypeIdField;
                }
                set {
                    if ((this.PrototypeIdField.Equals(value) != true)) {
                        this.PrototypeIdField = value;
                        this.RaisePropertyChanged("PrototypeId");
                    }
                }
            }

            /// <summary>
            /// PrototypeNameField メンバーに値を設定したり、またはその値を取得します。
            /// </summary>
            [DataMemberAttribute()]
            public string PrototypeName {
                get {
                    return this.PrototypeNameField;
                }
                set {
                    if ((object.ReferenceEquals(this.PrototypeNameField, value) != true)) {
                        this.PrototypeNameField = value;
                        this.RaisePropertyChanged("PrototypeName");
                    }
                }
            }

            /// <summary>
            /// RatingField メンバーに値を設定したり、またはその値を取得します。
            /// </summary>
            [DataMemberAttribute()]
            public double Rating {
                get {
                    return this.RatingField;
                }
                set {
                    if ((this.RatingField.Equals(value) != true)) {
                        this.RatingField = value;
                        this.RaisePropertyChanged("Rating");
                    }
                }
            }

            /// <summary>
            /// SPMultiplierField メンバーに値を設定したり、またはその値を取得します。
            /// </summary>
            [DataMemberAttribute()]
            public int SPMultiplier {
                get {
                    return this.SPMultiplierField;
                }
                set {
                    if ((this.SPMultiplierField.Equals(value) != true)) {
                        this.SPMultiplierField = value;
                        this.RaisePropertyChanged("SPMultiplier");
                    }
                }
            }

            /// <summary>
            /// UseTilesField メンバーに値を設定したり、またはその値を取得します。
            /// </summary>
            [DataMemberAttribute()]
            public bool UseTiles {
                get {
                    return this.UseTilesField;
                }
                set {
                    if ((this.UseTilesField.Equals(value) != true)) {
                        this.UseTilesField = value;
                        this.RaisePropertyChanged("UseTiles");
                    }
                }
            }

            /// <summary>
            /// UserRatingField メンバーに値を設定したり、またはその値を取得します。
            /// </summary>
            [DataMemberAttribute()]
            public double UserRating {
                get {
                    return this.UserRatingField;
                }
                set {
                    if ((this.UserRatingField.Equals(value) != true)) {
                        this.UserRatingField = value;
                        this.RaisePropertyChanged("UserRating");
                    }
                }
            }

            /// <summary>
            /// VersionBackgroundField メンバーに値を設定したり、またはその値を取得します。
            /// </summary>
            [DataMemberAttribute()]
            public int VersionBackground {
                get {
                    return this.VersionBackgroundField;
                }
                set {
                    if ((this.VersionBackgroundField.Equals(value) != true)) {
                        this.VersionBackgroundField = value;
                        this.RaisePropertyChanged("VersionBackground");
                    }
                }
            }

            /// <summary>
            /// VersionDataField メンバーに値を設定したり、またはその値を取得します。
            /// </summary>
            [DataMemberAttribute()]
            public int VersionData {
                get {
                    return this.VersionDataField;
                }
                set {
                    if ((this.VersionDataField.Equals(value) != true)) {
                        this.VersionDataField = value;
                        this.RaisePropertyChanged("VersionData");
                    }
                }
            }

            /// <summary>
            /// VersionPathsField メンバーに値を設定したり、またはその値を取得します。
            /// </summary>
            [DataMemberAttribute()]
            public int VersionPaths {
                get {
                    return this.VersionPathsField;
                }
                set {
                    if ((this.VersionPathsField.Equals(value) != true)) {
                        this.VersionPathsField = value;
                        this.RaisePropertyChanged("VersionPaths");
                    }
                }
            }

            /// <summary>
            /// WidthField メンバーに値を設定したり、またはその値を取得します。
            /// </summary>
            [DataMemberAttribute()]
            public int Width {
                get {
                    return this.WidthField;
                }
                set {
                    if ((this.WidthField.Equals(value) != true)) {
                        this.WidthField = value;
                        this.RaisePropertyChanged("Width");
                    }
                }
            }
    }
}


namespace Cyvavio.Service {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name="ActiveRecordOfCityDataCGxnkJlm", Namespace="http://schemas.datacontract.org/2004/07/DLib.Data.ActiveRecord")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MySqlActiveRecordOfCityDataCGxnkJlm))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AWActiveRecordOfCityDataCGxnkJlm))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CityData))]
    public class ActiveRecordOfCityDataCGxnkJlm : object, System.ComponentModel.INotifyPropertyChanged {
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// MySqlActiveRecordOfCityData は、DLib.Data.ActiveRecord.MySqlActiveRecordOfCityData に関するデータ コントラクトです。
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name="MySqlActiveRecordOfCityDataCGxnkJlm", Namespace="http://schemas.datacontract.org/2004/07/DLib.Data.ActiveRecord")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AWActiveRecordOfCityDataCGxnkJlm))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CityData))]
    public class MySqlActiveRecordOfCityDataCGxnkJlm : ActiveRecordOfCityDataCGxnkJlm {
    }
    
    /// <summary>
    /// AWActiveRecordOfCityData は、atWar.Data.AWActiveRecordOfCityData に関するデータ コントラクトです。
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name="AWActiveRecordOfCityDataCGxnkJlm", Namespace="http://schemas.datacontract.org/2004/07/atWar.Data")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CityData))]
    public class AWActiveRecordOfCityDataCGxnkJlm : MySqlActiveRecordOfCityDataCGxnkJlm {
    }
    
    /// <summary>
    /// CityData は、atWar.Data.CityData に関するデータ コントラクトです。
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name="CityData", Namespace="http://schemas.datacontract.org/2004/07/atWar.Data")]
    public class CityData : AWActiveRecordOfCityDataCGxnkJlm {
            private int CountryIdField;
    
            private int IdField;
    
            private bool IsCapitalField;
    
            private bool IsEnabledField;
    
            private bool IsExtraField;
    
            private bool IsPortField;
    
            private int LabelMarginXField;
    
            private int LabelMarginYField;
    
            private string NameField;
    
            private int PopulationField;
    
            private int PositionXField;
    
            private int PositionYField;
    
            private int UnitGrowthField;
    
            private int WeeklyIncomeField;

            /// <summary>
            /// CountryIdField メンバーに値を設定したり、またはその値を取得します。
            /// </summary>
            [DataMemberAttribute()]
            public int CountryId {
                get {
                    return this.CountryIdField;
                }
                set {
                    if ((this.CountryIdField.Equals(value) != true)) {
                        this.CountryIdField = value;
                        this.RaisePropertyChanged("CountryId");
                    }
                }
            }

            /// <summary>
            /// IdField メンバーに値を設定したり、またはその値を取得します。
            /// </summary>
            [DataMemberAttribute()]
            public int Id {
                get {
                    return this.IdField;
                }
                set {
                    if ((this.IdField.Equals(value) != true)) {
                        this.IdField = value;
                        this.RaisePropertyChanged("Id");
                    }
                }
            }

            /// <summary>
            /// IsCapitalField メンバーに値を設定したり、またはその値を取得します。
            /// </summary>
            [DataMemberAttribute()]
            public bool IsCapital {
                get {
                    return this.IsCapitalField;
                }
                set {
                    if ((this.IsCapitalField.Equals(value) != true)) {
                        this.IsCapitalField = value;
                        this.RaisePropertyChanged("IsCapital");
                    }
                }
            }

            /// <summary>
            /// IsEnabledField メンバーに値を設定したり、またはその値を取得します。
            /// </summary>
            [DataMemberAttribute()]
            public bool IsEnabled {
                get {
                    return this.IsEnabledField;
                }
                set {
                    if ((this.IsEnabledField.Equals(value) != true)) {
                        this.IsEnabledField = value;
                        this.RaisePropertyChanged("IsEnabled");
                    }
                }
            }

            /// <summary>
            /// IsExtraField メンバーに値を設定したり、またはその値を取得します。
            /// </summary>
            [DataMemberAttribute()]
            public bool IsExtra {
                get {
                    return this.IsExtraField;
                }
                set {
                    if ((this.IsExtraField.Equals(value) != true)) {
                        this.IsExtraField = value;
                        this.RaisePropertyChanged("IsExtra");
                    }
                }
            }

            /// <summary>
            /// IsPortField メンバーに値を設定したり、またはその値を取得します。
            /// </summary>
            [DataMemberAttribute()]
            public bool IsPort {
                get {
                    return this.IsPortField;
                }
                set {
                    if ((this.IsPortField.Equals(value) != true)) {
                        this.IsPortField = value;
                        this.RaisePropertyChanged("IsPort");
                    }
                }
            }

            /// <summary>
            /// LabelMarginXField メンバーに値を設定したり、またはその値を取得します。
            /// </summary>
            [DataMemberAttribute()]
            public int LabelMarginX {
                get {
                    return this.LabelMarginXField;
                }
                set {
                    if ((this.LabelMarginXField.Equals(value) != true)) {
                        this.LabelMarginXField = value;
                        this.RaisePropertyChanged("LabelMarginX");
                    }
                }
            }

            /// <summary>
            /// LabelMarginYField メンバーに値を設定したり、またはその値を取得します。
            /// </summary>
            [DataMemberAttribute()]
            public int LabelMarginY {
                get {
                    return this.LabelMarginYField;
                }
                set {
                    if ((this.LabelMarginYField.Equals(value) != true)) {
                        this.LabelMarginYField = value;
                        this.RaisePropertyChanged("LabelMarginY");
                    }
                }
            }

            /// <summary>
            /// NameField メンバーに値を設定したり、またはその値を取得します。
            /// </summary>
            [DataMemberAttribute()]
            public string Name {
                get {
                    return this.NameField;
                }
                set {
                    if ((object.ReferenceEquals(this.NameField, value) != true)) {
                        this.NameField = value;
                        this.RaisePropertyChanged("Name");
                    }
                }
            }

            /// <summary>
            /// PopulationField メンバーに値を設定したり、またはその値を取得します。
            /// </summary>
            [DataMemberAttribute()]
            public int Population {
                get {
                    return this.PopulationField;
                }
                set {
                    if ((this.PopulationField.Equals(value) != true)) {
                        this.PopulationField = value;
                        this.RaisePropertyChanged("Population");
                    }
                }
            }

            /// <summary>
            /// PositionXField メンバーに値を設定したり、またはその値を取得します。
            /// </summary>
            [DataMemberAttribute()]
            public int PositionX {
                get {
                    return this.PositionXField;
                }
                set {
                    if ((this.PositionXField.Equals(value) != true)) {
                        this.PositionXField = value;
                        this.RaisePropertyChanged("PositionX");
                    }
                }
            }

            /// <summary>
            /// PositionYField メンバーに値を設定したり、またはその値を取得します。
            /// </summary>
            [DataMemberAttribute()]
            public int PositionY {
                get {
                    return this.PositionYField;
                }
                set {
                    if ((this.PositionYField.Equals(value) != true)) {
                        this.PositionYField = value;
                        this.RaisePropertyChanged("PositionY");
                    }
                }
            }

            /// <summary>
            /// UnitGrowthField メンバーに値を設定したり、またはその値を取得します。
            /// </summary>
            [DataMemberAttribute()]
            public int UnitGrowth {
                get {
                    return this.UnitGrowthField;
                }
                set {
                    if ((this.UnitGrowthField.Equals(value) != true)) {
                        this.UnitGrowthField = value;
                        this.RaisePropertyChanged("UnitGrowth");
                    }
                }
            }

            /// <summary>
            /// WeeklyIncomeField メンバーに値を設定したり、またはその値を取得します。
            /// </summary>
            [DataMemberAttribute()]
            public int WeeklyIncome {
                get {
                    return this.WeeklyIncomeField;
                }
                set {
                    if ((this.WeeklyIncomeField.Equals(value) != true)) {
                        this.WeeklyIncomeField = value;
                        this.RaisePropertyChanged("WeeklyIncome");
                    }
                }
            }
    }
}


namespace Cyvavio.Service {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name="ActiveRecordOfCountryDataCGxnkJlm", Namespace="http://schemas.datacontract.org/2004/07/DLib.Data.ActiveRecord")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MySqlActiveRecordOfCountryDataCGxnkJlm))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AWActiveRecordOfCountryDataCGxnkJlm))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CountryData))]
    public class ActiveRecordOfCountryDataCGxnkJlm : object, System.ComponentModel.INotifyPropertyChanged {
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// MySqlActiveRecordOfCountryData は、DLib.Data.ActiveRecord.MySqlActiveRecordOfCountryData に関するデータ コントラクトです。
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name="MySqlActiveRecordOfCountryDataCGxnkJlm", Namespace="http://schemas.datacontract.org/2004/07/DLib.Data.ActiveRecord")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AWActiveRecordOfCountryDataCGxnkJlm))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CountryData))]
    public class MySqlActiveRecordOfCountryDataCGxnkJlm : ActiveRecordOfCountryDataCGxnkJlm {
    }
    
    /// <summary>
    /// AWActiveRecordOfCountryData は、atWar.Data.AWActiveRecordOfCountryData に関するデータ コントラクトです。
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name="AWActiveRecordOfCountryDataCGxnkJlm", Namespace="http://schemas.datacontract.org/2004/07/atWar.Data")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CountryData))]
    public class AWActiveRecordOfCountryDataCGxnkJlm : MySqlActiveRecordOfCountryDataCGxnkJlm {
    }
    
    /// <summary>
    /// CountryData は、atWar.Data.CountryData に関するデータ コントラクトです。
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name="CountryData", Namespace="http://schemas.datacontract.org/2004/07/atWar.Data")]
    public class CountryData : AWActiveRecordOfCountryDataCGxnkJlm {
            private bool HasNewImageField;
    
            private int IdField;
    
            private bool IsEnabledField;
    
            private bool IsHiddenField;
    
            private int LabelFontSizeField;
    
            private int LabelPositionXField;
    
            private int LabelPositionYField;
    
            private int MainDefenceUnitIdField;
    
            private string NameField;
    
            private int NetWorthField;
    
            private bool PngFlagField;
    
            private int PopulationField;
    
            private int SecondaryDefenceUnitIdField;
    
            private int UnitGrowthField;
    
            private int WeeklyIncomeField;

            /// <summary>
            /// HasNewImageField メンバーに値を設定したり、またはその値を取得します。
            /// </summary>
            [DataMemberAttribute()]
            public bool HasNewImage {
                get {
                    return this.HasNewImageField;
                }
                set {
                    if ((this.HasNewImageField.Equals(value) != true)) {
                        this.HasNewImageField = value;
                        this.RaisePropertyChanged("HasNewImage");
                    }
                }
            }

            /// <summary>
            /// IdField メンバーに値を設定したり、またはその値を取得します。
            /// </summary>
            [DataMemberAttribute()]
            public int Id {
                get {
                    return this.IdField;
                }
                set {
                    if ((this.IdField.Equals(value) != true)) {
                        this.IdField = value;
                        this.RaisePropertyChanged("Id");
                    }
                }
            }

            /// <summary>
            /// IsEnabledField メンバーに値を設定したり、またはその値を取得します。
            /// </summary>
            [DataMemberAttribute()]
            public bool IsEnabled {
                get {
                    return this.IsEnabledField;
                }
                set {
                    if ((this.IsEnabledField.Equals(value) != true)) {
                        this.IsEnabledField = value;
                        this.RaisePropertyChanged("IsEnabled");
                    }
                }
            }

            /// <summary>
            /// IsHiddenField メンバーに値を設定したり、またはその値を取得します。
            /// </summary>
            [DataMemberAttribute()]
            public bool IsHidden {
                get {
                    return this.IsHiddenField;
                }
                set {
                    if ((this.IsHiddenField.Equals(value) != true)) {
                        this.IsHiddenField = value;
                        this.RaisePropertyChanged("IsHidden");
                    }
                }
            }

            /// <summary>
            /// LabelFontSizeField メンバーに値を設定したり、またはその値を取得します。
            /// </summary>
            [DataMemberAttribute()]
            public int LabelFontSize {
                get {
                    return this.LabelFontSizeField;
                }
                set {
                    if ((this.LabelFontSizeField.Equals(value) != true)) {
                        this.LabelFontSizeField = value;
                        this.RaisePropertyChanged("LabelFontSize");
                    }
                }
            }

            /// <summary>
            /// LabelPositionXField メンバーに値を設定したり、またはその値を取得します。
            /// </summary>
            [DataMemberAttribute()]
            public int LabelPositionX {
                get {
                    return this.LabelPositionXField;
                }
                set {
                    if ((this.LabelPositionXField.Equals(value) != true)) {
                        this.LabelPositionXField = value;
                        this.RaisePropertyChanged("LabelPositionX");
                    }
                }
            }

            /// <summary>
            /// LabelPositionYField メンバーに値を設定したり、またはその値を取得します。
            /// </summary>
            [DataMemberAttribute()]
            public int LabelPositionY {
                get {
                    return this.LabelPositionYField;
                }
                set {
                    if ((this.LabelPositionYField.Equals(value) != true)) {
                        this.LabelPositionYField = value;
                        this.RaisePropertyChanged("LabelPositionY");
                    }
                }
            }

            /// <summary>
            /// MainDefenceUnitIdField メンバーに値を設定したり、またはその値を取得します。
            /// </summary>
            [DataMemberAttribute()]
            public int MainDefenceUnitId {
                get {
                    return this.MainDefenceUnitIdField;
                }
                set {
                    if ((this.MainDefenceUnitIdField.Equals(value) != true)) {
                        this.MainDefenceUnitIdField = value;
                        this.RaisePropertyChanged("MainDefenceUnitId");
                    }
                }
            }

            /// <summary>
            /// NameField メンバーに値を設定したり、またはその値を取得します。
            /// </summary>
            [DataMemberAttribute()]
            public string Name {
                get {
                    return this.NameField;
                }
                set {
                    if ((object.ReferenceEquals(this.NameField, value) != true)) {
                        this.NameField = value;
                        this.RaisePropertyChanged("Name");
                    }
                }
            }

            /// <summary>
            /// NetWorthField メンバーに値を設定したり、またはその値を取得します。
            /// </summary>
            [DataMemberAttribute()]
            public int NetWorth {
                get {
                    return this.NetWorthField;
                }
                set {
                    if ((this.NetWorthField.Equals(value) != true)) {
                        this.NetWorthField = value;
                        this.RaisePropertyChanged("NetWorth");
                    }
                }
            }

            /// <summary>
            /// PngFlagField メンバーに値を設定したり、またはその値を取得します。
            /// </summary>
            [DataMemberAttribute()]
            public bool PngFlag {
                get {
                    return this.PngFlagField;
                }
                set {
                    if ((this.PngFlagField.Equals(value) != true)) {
                        this.PngFlagField = value;
                        this.RaisePropertyChanged("PngFlag");
                    }
                }
            }

            /// <summary>
            /// PopulationField メンバーに値を設定したり、またはその値を取得します。
            /// </summary>
            [DataMemberAttribute()]
            public int Population {
                get {
                    return this.PopulationField;
                }
                set {
                    if ((this.PopulationField.Equals(value) != true)) {
                        this.PopulationField = value;
                        this.RaisePropertyChanged("Population");
                    }
                }
            }

            /// <summary>
            /// SecondaryDefenceUnitIdField メンバーに値を設定したり、またはその値を取得します。
            /// </summary>
            [DataMemberAttribute()]
            public int SecondaryDefenceUnitId {
                get {
                    return this.SecondaryDefenceUnitIdField;
                }
                set {
                    if ((this.SecondaryDefenceUnitIdField.Equals(value) != true)) {
                        this.SecondaryDefenceUnitIdField = value;
                        this.RaisePropertyChanged("SecondaryDefenceUnitId");
                    }
                }
            }

            /// <summary>
            /// UnitGrowthField メンバーに値を設定したり、またはその値を取得します。
            /// </summary>
            [DataMemberAttribute()]
            public int UnitGrowth {
                get {
                    return this.UnitGrowthField;
                }
                set {
                    if ((this.UnitGrowthField.Equals(value) != true)) {
                        this.UnitGrowthField = value;
                        this.RaisePropertyChanged("UnitGrowth");
                    }
                }
            }

            /// <summary>
            /// WeeklyIncomeField メンバーに値を設定したり、またはその値を取得します。
            /// </summary>
            [DataMemberAttribute()]
            public int WeeklyIncome {
                get {
                    return this.WeeklyIncomeField;
                }
                set {
                    if ((this.WeeklyIncomeField.Equals(value) != true)) {
                        this.WeeklyIncomeField = value;
                        this.RaisePropertyChanged("WeeklyIncome");
                    }
                }
            }
    }
}
