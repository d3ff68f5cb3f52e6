/*
 * Defines the serializable request messages for scenarios: listing with filters and paging,
 * editing or cloning, saving, deleting, hiding, rating, featuring and setting an SP multiplier.
 * Each message extends EchoDuplexMessage and exposes its data as DataMember properties whose
 * setters compare the new value with the stored one and, only on a change, store it and then call
 * RaisePropertyChanged with the property's name. Value-typed members compare with Equals, while
 * strings and object members compare by reference. The outer MCScenario class carries only a
 * lock-free PropertyChanged event and its raise helper; the nested messages do not derive from it,
 * so their this.RaisePropertyChanged calls resolve on their own type hierarchy.
 */
namespace Cyvavio.Service {
    using System.Runtime.Serialization;
    
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="MCScenario", Namespace="http://schemas.datacontract.org/2004/07/atWar.Messages")]
    public partial class MCScenario : object, System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Null until the first handler subscribes; the event accessors swap this whole delegate
        /// rather than editing it in place.
        /// </summary>
        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedField;
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler propertyChanged;
                // Snapshot of the current handler list; the loop below retries from a fresh
                // snapshot whenever another thread changed the field in between.
                System.ComponentModel.PropertyChangedEventHandler propertyChanged2 = this.PropertyChangedField;
                do {
                    propertyChanged = propertyChanged2;
                    System.ComponentModel.PropertyChangedEventHandler propertyChanged3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(propertyChanged, value)));
                    // Example: two threads subscribe at once from the same snapshot; one exchange
                    // succeeds, the other gets back the new list, sees it differs from its
                    // snapshot, and combines again, so both handlers end up attached.
                    propertyChanged2 = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedField, propertyChanged3, propertyChanged);
                }
                    while ((object.ReferenceEquals(propertyChanged2, propertyChanged) != true));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler propertyChanged;
                System.ComponentModel.PropertyChangedEventHandler propertyChanged2 = this.PropertyChangedField;
                do {
                    propertyChanged = propertyChanged2;
                    // Delegate.Remove takes off the last matching registration; if the handler was
                    // attached twice, one copy remains, and removing the only handler leaves the
                    // field null.
                    System.ComponentModel.PropertyChangedEventHandler propertyChanged3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(propertyChanged, value)));
                    propertyChanged2 = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedField, propertyChanged3, propertyChanged);
                }
                    while ((object.ReferenceEquals(propertyChanged2, propertyChanged) != true));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            // Copying the field first keeps the null check and the call on the same delegate, even
            // if another thread unsubscribes in between.
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedField;
            if ((propertyChanged != null)) {
                // Handlers run synchronously on the setter's thread; an exception from a handler
                // reaches the setter's caller after the field has already been updated.
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
        [global::System.Runtime.Serialization.DataContractAttribute(Name="MCScenario.GetScenarios", Namespace="http://schemas.datacontract.org/2004/07/atWar.Messages")]
        public partial class GetScenarios : Cyvavio.Service.EchoDuplexMessage {
            
            /// <summary>
            /// Query message "MCScenario.GetScenarios"; each private field backs one DataMember
            /// property, and fields left unset go out as their defaults: false, 0 or null.
            /// </summary>
            private bool IsPresetsField;

            private int MapCategoryIdField;

            private int MapIdFilterField;
            
            /// <summary>
            /// Null by default; the spelling NameFiler is also the serialized member name, so
            /// renaming the property changes the wire contract.
            /// </summary>
            private string NameFilerField;
            
            private int PageNumField;

            private int PageSizeField;

            private int PrototypeIdFilterField;

            private int ScenarioIdFilterField;
            
            private Cyvavio.Service.SortOrder SortOrderField;
            
            /// <summary>
            /// With no Name or Order given on DataMember, the serialized member name is the
            /// property name and members are ordered alphabetically.
            /// </summary>
            [global::System.Runtime.Serialization.DataMemberAttribute()]
            public bool IsPresets {
                get {
                    return this.IsPresetsField;
                }
                set {
                    // Setting IsPresets to the value it already holds returns without notifying;
                    // only an actual change stores and raises "IsPresets".
                    if ((this.IsPresetsField.Equals(value) != true)) {
                        this.IsPresetsField = value;
                        this.RaisePropertyChanged("IsPresets");
                    }
                }
            }

            [global::System.Runtime.Serialization.DataMemberAttribute()]
            public int MapCategoryId {
                get {
                    return this.MapCategoryIdField;
                }
                set {
                    // No range check: zero, negative or any other int is stored as given and
                    // passed on unchanged.
                    if ((this.MapCategoryIdField.Equals(value) != true)) {
                        this.MapCategoryIdField = value;
                        this.RaisePropertyChanged("MapCategoryId");
                    }
                }
            }

            [global::System.Runtime.Serialization.DataMemberAttribute()]
            public int MapIdFilter {
                get {
                    return this.MapIdFilterField;
                }
                set {
                    // Example: MapIdFilter holding 7, set to 7, raises nothing; set to 9, it
                    // stores 9 and raises "MapIdFilter".
                    if ((this.MapIdFilterField.Equals(value) != true)) {
                        this.MapIdFilterField = value;
                        this.RaisePropertyChanged("MapIdFilter");
                    }
                }
            }
            
            [global::System.Runtime.Serialization.DataMemberAttribute()]
            public string NameFiler {
                get {
                    return this.NameFilerField;
                }
                set {
                    // Strings compare by reference, not content: assigning a different string
                    // instance with the same text still stores it and raises "NameFiler", and
                    // going from null to null raises nothing.
                    if ((object.ReferenceEquals(this.NameFilerField, value) != true)) {
                        this.NameFilerField = value;
                        // The literal must match the property name exactly, or listeners filtering
                        // on "NameFiler" will miss the change.
                        this.RaisePropertyChanged("NameFiler");
                    }
                }
            }
            
            [global::System.Runtime.Serialization.DataMemberAttribute()]
            public int PageNum {
                get {
                    return this.PageNumField;
                }
                set {
                    // Example: PageNum goes from 0 to 2: Equals is false, the field becomes 2, and
                    // "PageNum" is raised; setting 2 again does nothing.
                    if ((this.PageNumField.Equals(value) != true)) {
                        this.PageNumField = value;
                        this.RaisePropertyChanged("PageNum");
                    }
                }
            }
            
            [global::System.Runtime.Serialization.DataMemberAttribute()]
            public int PageSize {
                get {
                    return this.PageSizeField;
                }
                set {
                    // PageSize is not checked against zero or negative values; whatever is set is
                    // serialized as is.
                    if ((this.PageSizeField.Equals(value) != true)) {
                        this.PageSizeField = value;
                        this.RaisePropertyChanged("PageSize");
                    }
                }
            }

            [global::System.Runtime.Serialization.DataMemberAttribute()]
            public int PrototypeIdFilter {
                get {
                    return this.PrototypeIdFilterField;
                }
                set {
                    // Same change check as the other int filters: notification only when the
                    // number differs.
                    if ((this.PrototypeIdFilterField.Equals(value) != true)) {
                        this.PrototypeIdFilterField = value;
                        this.RaisePropertyChanged("PrototypeIdFilter");
                    }
                }
            }

            [global::System.Runtime.Serialization.DataMemberAttribute()]
            public int ScenarioIdFilter {
                get {
                    return this.ScenarioIdFilterField;
                }
                set {
                    // Stored and raised only when the id actually changes; zero is stored like any
                    // other value.
                    if ((this.ScenarioIdFilterField.Equals(value) != true)) {
                        this.ScenarioIdFilterField = value;
                        this.RaisePropertyChanged("ScenarioIdFilter");
                    }
                }
            }
            
            [global::System.Runtime.Serialization.DataMemberAttribute()]
            public Cyvavio.Service.SortOrder SortOrder {
                get {
                    return this.SortOrderField;
                }
                set {
                    // Comparison uses SortOrder's Equals, so an equal value yields no
                    // notification.
                    if ((this.SortOrderField.Equals(value) != true)) {
                        this.SortOrderField = value;
                        this.RaisePropertyChanged("SortOrder");
                    }
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
        [global::System.Runtime.Serialization.DataContractAttribute(Name="MCScenario.EditScenario", Namespace="http://schemas.datacontract.org/2004/07/atWar.Messages")]
        public partial class EditScenario : Cyvavio.Service.EchoDuplexMessage {
            
            /// <summary>
            /// Edit message "MCScenario.EditScenario"; its three members default to false and 0
            /// until set.
            /// </summary>
            private bool CloneField;

            private int MapIdField;
            
            private int ScenarioIdField;
            
            [global::System.Runtime.Serialization.DataMemberAttribute()]
            public bool Clone {
                get {
                    return this.CloneField;
                }
                set {
                    // The bool flag notifies only on a real flip, such as false to true.
                    if ((this.CloneField.Equals(value) != true)) {
                        this.CloneField = value;
                        this.RaisePropertyChanged("Clone");
                    }
                }
            }
            
            [global::System.Runtime.Serialization.DataMemberAttribute()]
            public int MapId {
                get {
                    return this.MapIdField;
                }
                set {
                    // Any int is accepted; a change stores it before raising "MapId".
                    if ((this.MapIdField.Equals(value) != true)) {
                        this.MapIdField = value;
                        this.RaisePropertyChanged("MapId");
                    }
                }
            }
            
            [global::System.Runtime.Serialization.DataMemberAttribute()]
            public int ScenarioId {
                get {
                    return this.ScenarioIdField;
                }
                set {
                    // Same id change check as in the other scenario messages.
                    if ((this.ScenarioIdField.Equals(value) != true)) {
                        this.ScenarioIdField = value;
                        this.RaisePropertyChanged("ScenarioId");
                    }
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
        [global::System.Runtime.Serialization.DataContractAttribute(Name="MCScenario.SaveScenario", Namespace="http://schemas.datacontract.org/2004/07/atWar.Messages")]
        public partial class SaveScenario : Cyvavio.Service.EchoDuplexMessage {
            
            /// <summary>
            /// Save message "MCScenario.SaveScenario"; the three image strings and the ScenarioInfo
            /// all start null and compare by reference in their setters.
            /// </summary>
            private string CountryImagesGuidField;
            
            private Cyvavio.Service.ScenarioInfo InfoField;
            
            private string ScenarioImagesGuidField;
            
            private string UnitImagesGuidField;
            
            [global::System.Runtime.Serialization.DataMemberAttribute()]
            public string CountryImagesGuid {
                get {
                    return this.CountryImagesGuidField;
                }
                set {
                    // A new string instance with identical text still counts as a change here and
                    // raises "CountryImagesGuid".
                    if ((object.ReferenceEquals(this.CountryImagesGuidField, value) != true)) {
                        this.CountryImagesGuidField = value;
                        this.RaisePropertyChanged("CountryImagesGuid");
                    }
                }
            }
            
            [global::System.Runtime.Serialization.DataMemberAttribute()]
            public Cyvavio.Service.ScenarioInfo Info {
                get {
                    return this.InfoField;
                }
                set {
                    // Only replacing the Info object notifies; changing members inside the same
                    // ScenarioInfo instance raises nothing from this setter.
                    if ((object.ReferenceEquals(this.InfoField, value) != true)) {
                        this.InfoField = value;
                        this.RaisePropertyChanged("Info");
                    }
                }
            }
            
            [global::System.Runtime.Serialization.DataMemberAttribute()]
            public string ScenarioImagesGuid {
                get {
                    return this.ScenarioImagesGuidField;
                }
                set {
                    // Reference check as above; setting null over a stored string is a change and
                    // raises "ScenarioImagesGuid".
                    if ((object.ReferenceEquals(this.ScenarioImagesGuidField, value) != true)) {
                        this.ScenarioImagesGuidField = value;
                        this.RaisePropertyChanged("ScenarioImagesGuid");
                    }
                }
            }
            
            [global::System.Runtime.Serialization.DataMemberAttribute()]
            public string UnitImagesGuid {
                get {
                    return this.UnitImagesGuidField;
                }
                set {
                    // Same reference comparison; the stored value is replaced before
                    // "UnitImagesGuid" is raised.
                    if ((object.ReferenceEquals(this.UnitImagesGuidField, value) != true)) {
                        this.UnitImagesGuidField = value;
                        this.RaisePropertyChanged("UnitImagesGuid");
                    }
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
        [global::System.Runtime.Serialization.DataContractAttribute(Name="MCScenario.DeleteScenario", Namespace="http://schemas.datacontract.org/2004/07/atWar.Messages")]
        public partial class DeleteScenario : Cyvavio.Service.EchoDuplexMessage {
            
            /// <summary>
            /// Delete message "MCScenario.DeleteScenario" carries only the scenario id, 0 until
            /// set.
            /// </summary>
            private int ScenarioIdField;
            
            [global::System.Runtime.Serialization.DataMemberAttribute()]
            public int ScenarioId {
                get {
                    return this.ScenarioIdField;
                }
                set {
                    // Setting the id it already holds is silent; any other int is stored and
                    // announced.
                    if ((this.ScenarioIdField.Equals(value) != true)) {
                        this.ScenarioIdField = value;
                        this.RaisePropertyChanged("ScenarioId");
                    }
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
        [global::System.Runtime.Serialization.DataContractAttribute(Name="MCScenario.HideScenario", Namespace="http://schemas.datacontract.org/2004/07/atWar.Messages")]
        public partial class HideScenario : Cyvavio.Service.EchoDuplexMessage {
            
            /// <summary>
            /// Message "MCScenario.HideScenario" pairs a visibility flag with a scenario id; both
            /// start at their defaults.
            /// </summary>
            private bool IsVisibleField;
            
            private int ScenarioIdField;
            
            [global::System.Runtime.Serialization.DataMemberAttribute()]
            public bool IsVisible {
                get {
                    return this.IsVisibleField;
                }
                set {
                    // Example: IsVisible is false by default, so setting false raises nothing,
                    // while setting true stores it and raises "IsVisible".
                    if ((this.IsVisibleField.Equals(value) != true)) {
                        this.IsVisibleField = value;
                        this.RaisePropertyChanged("IsVisible");
                    }
                }
            }
            
            [global::System.Runtime.Serialization.DataMemberAttribute()]
            public int ScenarioId {
                get {
                    return this.ScenarioIdField;
                }
                set {
                    // Id change check identical to the other messages.
                    if ((this.ScenarioIdField.Equals(value) != true)) {
                        this.ScenarioIdField = value;
                        this.RaisePropertyChanged("ScenarioId");
                    }
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
        [global::System.Runtime.Serialization.DataContractAttribute(Name="MCScenario.RateScenario", Namespace="http://schemas.datacontract.org/2004/07/atWar.Messages")]
        public partial class RateScenario : Cyvavio.Service.EchoDuplexMessage {
            
            /// <summary>
            /// Message "MCScenario.RateScenario"; Rating has no bounds check here, so any int,
            /// negatives included, is stored and serialized.
            /// </summary>
            private int RatingField;

            private int ScenarioIdField;
            
            [global::System.Runtime.Serialization.DataMemberAttribute()]
            public int Rating {
                get {
                    return this.RatingField;
                }
                set {
                    // Example: Rating 0 set to 4 stores 4 and raises "Rating"; setting 4 again is
                    // silent.
                    if ((this.RatingField.Equals(value) != true)) {
                        this.RatingField = value;
                        this.RaisePropertyChanged("Rating");
                    }
                }
            }

            [global::System.Runtime.Serialization.DataMemberAttribute()]
            public int ScenarioId {
                get {
                    return this.ScenarioIdField;
                }
                set {
                    // Raised only when the id differs from the stored one.
                    if ((this.ScenarioIdField.Equals(value) != true)) {
                        this.ScenarioIdField = value;
                        this.RaisePropertyChanged("ScenarioId");
                    }
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
        [global::System.Runtime.Serialization.DataContractAttribute(Name="MCScenario.FeatureScenario", Namespace="http://schemas.datacontract.org/2004/07/atWar.Messages")]
        public partial class FeatureScenario : Cyvavio.Service.EchoDuplexMessage {
            
            /// <summary>
            /// Message "MCScenario.FeatureScenario" holds a featured flag and a scenario id.
            /// </summary>
            private bool IsFeaturedField;
            
            private int ScenarioIdField;
            
            [global::System.Runtime.Serialization.DataMemberAttribute()]
            public bool IsFeatured {
                get {
                    return this.IsFeaturedField;
                }
                set {
                    // Notifies only on a change of the flag, such as true to false.
                    if ((this.IsFeaturedField.Equals(value) != true)) {
                        this.IsFeaturedField = value;
                        this.RaisePropertyChanged("IsFeatured");
                    }
                }
            }
            
            [global::System.Runtime.Serialization.DataMemberAttribute()]
            public int ScenarioId {
                get {
                    return this.ScenarioIdField;
                }
                set {
                    // Same id change check as the other scenario messages.
                    if ((this.ScenarioIdField.Equals(value) != true)) {
                        this.ScenarioIdField = value;
                        this.RaisePropertyChanged("ScenarioId");
                    }
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
        [global::System.Runtime.Serialization.DataContractAttribute(Name="MCScenario.SetScenarioSPMultiplier", Namespace="http://schemas.datacontract.org/2004/07/atWar.Messages")]
        public partial class SetScenarioSPMultiplier : Cyvavio.Service.EchoDuplexMessage {
            
            /// <summary>
            /// Message "MCScenario.SetScenarioSPMultiplier"; the multiplier is a plain int with no
            /// range check, so 0 or negative values pass through.
            /// </summary>
            private int SPMultiplierField;
            
            private int ScenarioIdField;
            
            [global::System.Runtime.Serialization.DataMemberAttribute()]
            public int SPMultiplier {
                get {
                    return this.SPMultiplierField;
                }
                set {
                    // Example: SPMultiplier 1 set to 3 stores 3 and raises "SPMultiplier"; setting
                    // 3 again raises nothing.
                    if ((this.SPMultiplierField.Equals(value) != true)) {
                        this.SPMultiplierField = value;
                        this.RaisePropertyChanged("SPMultiplier");
                    }
                }
            }
            
            [global::System.Runtime.Serialization.DataMemberAttribute()]
            public int ScenarioId {
                get {
                    return this.ScenarioIdField;
                }
                set {
                    // Stored and raised only on a real change of the id.
                    if ((this.ScenarioIdField.Equals(value) != true)) {
                        this.ScenarioIdField = value;
                        this.RaisePropertyChanged("ScenarioId");
                    }
                }
            }
        }
    }
}
