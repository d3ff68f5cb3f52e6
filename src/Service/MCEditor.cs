namespace Cyvavio.Service {
    using System.Runtime.Serialization;
    

    /// <summary>
    /// Represents the class MCEditor
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name="MCEditor", Namespace="http://schemas.datacontract.org/2004/07/atWar.Messages")]
    public class MCEditor: System.ComponentModel.INotifyPropertyChanged {
        
        private System.ComponentModel.PropertyChangedEventHandler propertyChanged;
        
        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler propertyChanged1 = this.propertyChanged;
                System.ComponentModel.PropertyChangedEventHandler propertyChanged2;
                do {
                    propertyChanged2 = propertyChanged1;
                    System.ComponentModel.PropertyChangedEventHandler propertyChanged3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(propertyChanged2, value)));
                    propertyChanged1 = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, propertyChanged3, propertyChanged2);
                }
                while ((object)propertyChanged1 != (object)propertyChanged2);
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler propertyChanged1 = this.propertyChanged;
                System.ComponentModel.PropertyChangedEventHandler propertyChanged2;
                do {
                    propertyChanged2 = propertyChanged1;
                    System.ComponentModel.PropertyChangedEventHandler propertyChanged3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(propertyChanged2, value)));
                    propertyChanged1 = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, propertyChanged3, propertyChanged2);
                }
                while ((object)propertyChanged1 != (object)propertyChanged2);
            }
        }
        
        /// <summary>
        /// Invokes the event handler for the specified property.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Represents the class SetMapSPMultiplier
        /// </summary>
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
        [DataContractAttribute(Name="MCEditor.SetMapSPMultiplier", Namespace="http://schemas.datacontract.org/2004/07/atWar.Messages")]
        public class SetMapSPMultiplier: Cyvavio.Service.EchoDuplexMessage {
            
            private int MapIdField;
            
            private int SPMultiplierField;
            
            [DataMemberAttribute()]
            public int MapId {
                get {
                    return this.MapIdField;
                }
                set {
                    if ((this.MapIdField.Equals(value) != true)) {
                        this.MapIdField = value;
                        this.RaisePropertyChanged("MapId");
                    }
                }
            }
            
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
        }

        /// <summary>
        /// Represents the class LaunchEditor
        /// </summary>
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
        [DataContractAttribute(Name="MCEditor.LaunchEditor", Namespace="http://schemas.datacontract.org/2004/07/atWar.Messages")]
        public class LaunchEditor: Cyvavio.Service.EchoDuplexMessage {
            
            private Cyvavio.Service.CloneOptions CloneOptionsField;
            
            private bool IsPreviewField;
            
            private int MapIdField;
            
            [DataMemberAttribute()]
            public Cyvavio.Service.CloneOptions CloneOptions {
                get {
                    return this.CloneOptionsField;
                }
                set {
                    if ((object.ReferenceEquals(this.CloneOptionsField, value) != true)) {
                        this.CloneOptionsField = value;
                        this.RaisePropertyChanged("CloneOptions");
                    }
                }
            }
            
            [DataMemberAttribute()]
            public bool IsPreview {
                get {
                    return this.IsPreviewField;
                }
                set {
                    if ((this.IsPreviewField.Equals(value) != true)) {
                        this.IsPreviewField = value;
                        this.RaisePropertyChanged("IsPreview");
                    }
                }
            }
            
            [DataMemberAttribute()]
            public int MapId {
                get {
                    return this.MapIdField;
                }
                set {
                    if ((this.MapIdField.Equals(value) != true)) {
                        this.MapIdField = value;
                        this.RaisePropertyChanged("MapId");
                    }
                }
            }
        }

        /// <summary>
        /// Represents the class CreateNewMap
        /// </summary>
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
        [DataContractAttribute(Name="MCEditor.CreateNewMap", Namespace="http://schemas.datacontract.org/2004/07/atWar.Messages")]
        public class CreateNewMap: Cyvavio.Service.EchoDuplexMessage {
            
            private int CategoryIdField;
            
            private int HeightField;
            
            private bool IsBlankMapField;
            
            private bool IsFlatMapField;
            
            private string NameField;
            
            private int WidthField;
            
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
            
            [DataMemberAttribute()]
            public bool IsBlankMap {
                get {
                    return this.IsBlankMapField;
                }
                set {
                    if ((this.IsBlankMapField.Equals(value) != true)) {
                        this.IsBlankMapField = value;
                        this.RaisePropertyChanged("IsBlankMap");
                    }
                }
            }
            
            [DataMemberAttribute()]
            public bool IsFlatMap {
                get {
                    return this.IsFlatMapField;
                }
                set {
                    if ((this.IsFlatMapField.Equals(value) != true)) {
                        this.IsFlatMapField = value;
                        this.RaisePropertyChanged("IsFlatMap");
                    }
                }
            }
            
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

        /// <summary>
        /// Represents the class GetMaps
        /// </summary>
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
        [DataContractAttribute(Name="MCEditor.GetMaps", Namespace="http://schemas.datacontract.org/2004/07/atWar.Messages")]
        public class GetMaps: Cyvavio.Service.EchoDuplexMessage {
            
            private int MapCategoryIdField;
            
            private int MapIdFilterField;
            
            private Cyvavio.Service.SortOrder MapSortField;
            
            private string NameFilerField;
            
            private int PageNumField;
            
            private int PageSizeField;
            
            private int PrototypeIdFilterField;
            
            [DataMemberAttribute()]
            public int MapCategoryId {
                get {
                    return this.MapCategoryIdField;
                }
                set {
                    if ((this.MapCategoryIdField.Equals(value) != true)) {
                        this.MapCategoryIdField = value;
                        this.RaisePropertyChanged("MapCategoryId");
                    }
                }
            }
            
            [DataMemberAttribute()]
            public int MapIdFilter {
                get {
                    return this.MapIdFilterField;
                }
                set {
                    if ((this.MapIdFilterField.Equals(value) != true)) {
                        this.MapIdFilterField = value;
                        this.RaisePropertyChanged("MapIdFilter");
                    }
                }
            }
            
            [DataMemberAttribute()]
            public Cyvavio.Service.SortOrder MapSort {
                get {
                    return this.MapSortField;
                }
                set {
                    if ((this.MapSortField.Equals(value) != true)) {
                        this.MapSortField = value;
                        this.RaisePropertyChanged("MapSort");
                    }
                }
            }
            
            [DataMemberAttribute()]
            public string NameFiler {
                get {
                    return this.NameFilerField;
                }
                set {
                    if ((object.ReferenceEquals(this.NameFilerField, value) != true)) {
                        this.NameFilerField = value;
                        this.RaisePropertyChanged("NameFiler");
                    }
                }
            }
            
            [DataMemberAttribute()]
            public int PageNum {
                get {
                    return this.PageNumField;
                }
                set {
                    if ((this.PageNumField.Equals(value) != true)) {
                        this.PageNumField = value;
                        this.RaisePropertyChanged("PageNum");
                    }
                }
            }
            
            [DataMemberAttribute()]
            public int PageSize {
                get {
                    return this.PageSizeField;
                }
                set {
                    if ((this.PageSizeField.Equals(value) != true)) {
                        this.PageSizeField = value;
                        this.RaisePropertyChanged("PageSize");
                    }
                }
            }
            
            [DataMemberAttribute()]
            public int PrototypeIdFilter {
                get {
                    return this.PrototypeIdFilterField;
                }
                set {
                    if ((this.PrototypeIdFilterField.Equals(value) != true)) {
                        this.PrototypeIdFilterField = value;
                        this.RaisePropertyChanged("PrototypeIdFilter");
                    }
                }
            }
        }

        /// <summary>
        /// Represents the class SaveMapData
        /// </summary>
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
        [DataContractAttribute(Name="MCEditor.SaveMapData", Namespace="http://schemas.datacontract.org/2004/07/atWar.Messages")]
        public class SaveMapData: Cyvavio.Service.EchoDuplexMessage {
            
            private bool AllowScenariosField;
            
            private bool BackgroundChangedField;
            
            private int BackgroundHeightField;
            
            private int BackgroundWidthField;
            
            private int CategoryIdField;
            
            private System.Collections.ObjectModel.ObservableCollection<Cyvavio.Service.CityData> ChangedCitiesField;
            
            private System.Collections.ObjectModel.ObservableCollection<Cyvavio.Service.CountryData> ChangedCountriesField;
            
            private System.Collections.ObjectModel.ObservableCollection<Cyvavio.Service.UnitData> ChangedUnitsField;
            
            private System.Collections.ObjectModel.ObservableCollection<int> DeletedCitiesField;
            
            private System.Collections.ObjectModel.ObservableCollection<int> DeletedCountriesField;
            
            private System.Collections.ObjectModel.ObservableCollection<int> DeletedUnitsField;
            
            private bool IsCloneableField;
            
            private bool IsFlatField;
            
            private bool LimitToOwnUnitsOnlyField;
            
            private string MapDescriptionField;
            
            private int MapHeightField;
            
            private string MapNameField;
            
            private System.Collections.ObjectModel.ObservableCollection<Cyvavio.Service.MapPermissionData> MapPermissionsListField;
            
            private Cyvavio.Service.MapSettingsData MapSettingsField;
            
            private int MapWidthField;
            
            private bool PathsChangedField;
            
            private bool PlayableWithoutScenarioField;
            
            private int PopulationMultiplierField;
            
            private bool PublishField;
            
            private bool UseTilesField;
            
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
            
            [DataMemberAttribute()]
            public bool BackgroundChanged {
                get {
                    return this.BackgroundChangedField;
                }
                set {
                    if ((this.BackgroundChangedField.Equals(value) != true)) {
                        this.BackgroundChangedField = value;
                        this.RaisePropertyChanged("BackgroundChanged");
                    }
                }
            }
            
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
            
            [DataMemberAttribute()]
            public System.Collections.ObjectModel.ObservableCollection<Cyvavio.Service.CityData> ChangedCities {
                get {
                    return this.ChangedCitiesField;
                }
                set {
                    if ((object.ReferenceEquals(this.ChangedCitiesField, value) != true)) {
                        this.ChangedCitiesField = value;
                        this.RaisePropertyChanged("ChangedCities");
                    }
                }
            }
            
            [DataMemberAttribute()]
            public System.Collections.ObjectModel.ObservableCollection<Cyvavio.Service.CountryData> ChangedCountries {
                get {
                    return this.ChangedCountriesField;
                }
                set {
                    if ((object.ReferenceEquals(this.ChangedCountriesField, value) != true)) {
                        this.ChangedCountriesField = value;
                        this.RaisePropertyChanged("ChangedCountries");
                    }
                }
            }
            
            [DataMemberAttribute()]
            public System.Collections.ObjectModel.ObservableCollection<Cyvavio.Service.UnitData> ChangedUnits {
                get {
                    return this.ChangedUnitsField;
                }
                set {
                    if ((object.ReferenceEquals(this.ChangedUnitsField, value) != true)) {
                        this.ChangedUnitsField = value;
                        this.RaisePropertyChanged("ChangedUnits");
                    }
                }
            }
            
            [DataMemberAttribute()]
            public System.Collections.ObjectModel.ObservableCollection<int> DeletedCities {
                get {
                    return this.DeletedCitiesField;
                }
                set {
                    if ((object.ReferenceEquals(this.DeletedCitiesField, value) != true)) {
                        this.DeletedCitiesField = value;
                        this.RaisePropertyChanged("DeletedCities");
                    }
                }
            }
            
            [DataMemberAttribute()]
            public System.Collections.ObjectModel.ObservableCollection<int> DeletedCountries {
                get {
                    return this.DeletedCountriesField;
                }
                set {
                    if ((object.ReferenceEquals(this.DeletedCountriesField, value) != true)) {
                        this.DeletedCountriesField = value;
                        this.RaisePropertyChanged("DeletedCountries");
                    }
                }
            }
            
            [DataMemberAttribute()]
            public System.Collections.ObjectModel.ObservableCollection<int> DeletedUnits {
                get {
                    return this.DeletedUnitsField;
                }
                set {
                    if ((object.ReferenceEquals(this.DeletedUnitsField, value) != true)) {
                        this.DeletedUnitsField = value;
                        this.RaisePropertyChanged("DeletedUnits");
                    }
                }
            }
            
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
            
            [DataMemberAttribute()]
            public string MapDescription {
                get {
                    return this.MapDescriptionField;
                }
                set {
                    if ((object.ReferenceEquals(this.MapDescriptionField, value) != true)) {
                        this.MapDescriptionField = value;
                        this.RaisePropertyChanged("MapDescription");
                    }
                }
            }
            
            [DataMemberAttribute()]
            public int MapHeight {
                get {
                    return this.MapHeightField;
                }
                set {
                    if ((this.MapHeightField.Equals(value) != true)) {
                        this.MapHeightField = value;
                        this.RaisePropertyChanged("MapHeight");
                    }
                }
            }
            
            [DataMemberAttribute()]
            public string MapName {
                get {
                    return this.MapNameField;
                }
                set {
                    if ((object.ReferenceEquals(this.MapNameField, value) != true)) {
                        this.MapNameField = value;
                        this.RaisePropertyChanged("MapName");
                    }
                }
            }
            
            [DataMemberAttribute()]
            public System.Collections.ObjectModel.ObservableCollection<Cyvavio.Service.MapPermissionData> MapPermissionsList {
                get {
                    return this.MapPermissionsListField;
                }
                set {
                    if ((object.ReferenceEquals(this.MapPermissionsListField, value) != true)) {
                        this.MapPermissionsListField = value;
                        this.RaisePropertyChanged("MapPermissionsList");
                    }
                }
            }
            
            [DataMemberAttribute()]
            public Cyvavio.Service.MapSettingsData MapSettings {
                get {
                    return this.MapSettingsField;
                }
                set {
                    if ((object.ReferenceEquals(this.MapSettingsField, value) != true)) {
                        this.MapSettingsField = value;
                        this.RaisePropertyChanged("MapSettings");
                    }
                }
            }
            
            [DataMemberAttribute()]
            public int MapWidth {
                get {
                    return this.MapWidthField;
                }
                set {
                    if ((this.MapWidthField.Equals(value) != true)) {
                        this.MapWidthField = value;
                        this.RaisePropertyChanged("MapWidth");
                    }
                }
            }
            
            [DataMemberAttribute()]
            public bool PathsChanged {
                get {
                    return this.PathsChangedField;
                }
                set {
                    if ((this.PathsChangedField.Equals(value) != true)) {
                        this.PathsChangedField = value;
                        this.RaisePropertyChanged("PathsChanged");
                    }
                }
            }
            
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
            
            [DataMemberAttribute()]
            public bool Publish {
                get {
                    return this.PublishField;
                }
                set {
                    if ((this.PublishField.Equals(value) != true)) {
                        this.PublishField = value;
                        this.RaisePropertyChanged("Publish");
                    }
                }
            }
            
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
        }

        /// <summary>
        /// Represents the class SaveMapContent
        /// </summary>
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
        [DataContractAttribute(Name="MCEditor.SaveMapContent", Namespace="http://schemas.datacontract.org/2004/07/atWar.Messages")]
        public class SaveMapContent: Cyvavio.Service.EchoDuplexMessage {
            
            private string CityImagesGuidField;
            
            private string CountryImagesGuidField;
            
            private string MapImagesGuidField;
            
            private string MapPathsGuidField;
            
            private string OriginalBackgroundGuidField;
            
            private string ProcessedBackgroundGuidField;
            
            private string UnitImagesGuidField;
            
            [DataMemberAttribute()]
            public string CityImagesGuid {
                get {
                    return this.CityImagesGuidField;
                }
                set {
                    if ((object.ReferenceEquals(this.CityImagesGuidField, value) != true)) {
                        this.CityImagesGuidField = value;
                        this.RaisePropertyChanged("CityImagesGuid");
                    }
                }
            }
            
            [DataMemberAttribute()]
            public string CountryImagesGuid {
                get {
                    return this.CountryImagesGuidField;
                }
                set {
                    if ((object.ReferenceEquals(this.CountryImagesGuidField, value) != true)) {
                        this.CountryImagesGuidField = value;
                        this.RaisePropertyChanged("CountryImagesGuid");
                    }
                }
            }
            
            [DataMemberAttribute()]
            public string MapImagesGuid {
                get {
                    return this.MapImagesGuidField;
                }
                set {
                    if ((object.ReferenceEquals(this.MapImagesGuidField, value) != true)) {
                        this.MapImagesGuidField = value;
                        this.RaisePropertyChanged("MapImagesGuid");
                    }
                }
            }
            
            [DataMemberAttribute()]
            public string MapPathsGuid {
                get {
                    return this.MapPathsGuidField;
                }
                set {
                    if ((object.ReferenceEquals(this.MapPathsGuidField, value) != true)) {
                        this.MapPathsGuidField = value;
                        this.RaisePropertyChanged("MapPathsGuid");
                    }
                }
            }
            
            [DataMemberAttribute()]
            public string OriginalBackgroundGuid {
                get {
                    return this.OriginalBackgroundGuidField;
                }
                set {
                    if ((object.ReferenceEquals(this.OriginalBackgroundGuidField, value) != true)) {
                        this.OriginalBackgroundGuidField = value;
                        this.RaisePropertyChanged("OriginalBackgroundGuid");
                    }
                }
            }
            
            [DataMemberAttribute()]
            public string ProcessedBackgroundGuid {
                get {
                    return this.ProcessedBackgroundGuidField;
                }
                set {
                    if ((object.ReferenceEquals(this.ProcessedBackgroundGuidField, value) != true)) {
                        this.ProcessedBackgroundGuidField = value;
                        this.RaisePropertyChanged("ProcessedBackgroundGuid");
                    }
                }
            }
            
            [DataMemberAttribute()]
            public string UnitImagesGuid {
                get {
                    return this.UnitImagesGuidField;
                }
                set {
                    if ((object.ReferenceEquals(this.UnitImagesGuidField, value) != true)) {
                        this.UnitImagesGuidField = value;
                        this.RaisePropertyChanged("UnitImagesGuid");
                    }
                }
            }
        }

        /// <summary>
        /// Represents the class RateMap
        /// </summary>
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
        [DataContractAttribute(Name="MCEditor.RateMap", Namespace="http://schemas.datacontract.org/2004/07/atWar.Messages")]
        public class RateMap: Cyvavio.Service.EchoDuplexMessage {
            
            private int MapIdField;
            
            private int RatingField;
            
            [DataMemberAttribute()]
            public int MapId {
                get {
                    return this.MapIdField;
                }
                set {
                    if ((this.MapIdField.Equals(value) != true)) {
                        this.MapIdField = value;
                        this.RaisePropertyChanged("MapId");
                    }
                }
            }
            
            [DataMemberAttribute()]
            public int Rating {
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
        }

        /// <summary>
        /// Represents the class FeatureMap
        /// </summary>
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
        [DataContractAttribute(Name="MCEditor.FeatureMap", Namespace="http://schemas.datacontract.org/2004/07/atWar.Messages")]
        public class FeatureMap: Cyvavio.Service.EchoDuplexMessage {
            
            private bool IsFeaturedField;
            
            private int MapIdField;
            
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
            
            [DataMemberAttribute()]
            public int MapId {
                get {
                    return this.MapIdField;
                }
                set {
                    if ((this.MapIdField.Equals(value) != true)) {
                        this.MapIdField = value;
                        this.RaisePropertyChanged("MapId");
                    }
                }
            }
        }

        /// <summary>
        /// Represents the class DeleteMap
        /// </summary>
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
        [DataContractAttribute(Name="MCEditor.DeleteMap", Namespace="http://schemas.datacontract.org/2004/07/atWar.Messages")]
        public class DeleteMap: Cyvavio.Service.EchoDuplexMessage {
            
            private int MapIdField;
            
            [DataMemberAttribute()]
            public int MapId {
                get {
                    return this.MapIdField;
                }
                set {
                    if ((this.MapIdField.Equals(value) != true)) {
                        this.MapIdField = value;
                        this.RaisePropertyChanged("MapId");
                    }
                }
            }
        }

        /// <summary>
        /// Represents the class HideMap
        /// </summary>
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
        [DataContractAttribute(Name="MCEditor.HideMap", Namespace="http://schemas.datacontract.org/2004/07/atWar.Messages")]
        public class HideMap: Cyvavio.Service.EchoDuplexMessage {
            
            private bool IsVisibleField;
            
            private int MapIdField;
            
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
            
            [DataMemberAttribute()]
            public int MapId {
                get {
                    return this.MapIdField;
                }
                set {
                    if ((this.MapIdField.Equals(value) != true)) {
                        this.MapIdField = value;
                        this.RaisePropertyChanged("MapId");
                    }
                }
            }
        }

        /// <summary>
        /// Represents the class CopyUnits
        /// </summary>
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
        [DataContractAttribute(Name="MCEditor.CopyUnits", Namespace="http://schemas.datacontract.org/2004/07/atWar.Messages")]
        public class CopyUnits: Cyvavio.Service.EchoDuplexMessage {
            
            private int MapIdField;
            
            [DataMemberAttribute()]
            public int MapId {
                get {
                    return this.MapIdField;
                }
                set {
                    if ((this.MapIdField.Equals(value) != true)) {
                        this.MapIdField = value;
                        this.RaisePropertyChanged("MapId");
                    }
                }
            }
        }
    }
}
