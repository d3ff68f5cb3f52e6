/*
 * Defines serializable data contracts for the game setup payload. GamePrerequisites bundles map
 * data, map settings, map permissions, city, country and unit catalogs, content version numbers,
 * and nested GameInfo and GameSettings objects; those two nested types carry no data members of
 * their own. Each contract exposes its state only through DataMember properties. Each setter
 * stores the new value and then notifies PropertyChanged subscribers, but only when the value
 * differs from the stored one. Instances share no state: each object keeps its own fields and its
 * own subscriber list, and a handler sees only changes made after it subscribes.
 */
namespace Cyvavio.Service.MSGame {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// The contract name is set explicitly to a dotted name, so the serialized element is named
    /// MSGame.GamePrerequisites rather than after the CLR class alone. The contract namespace still
    /// defaults to one derived from the CLR namespace. Both ends of the exchange must use this same
    /// name for the root element to be recognised.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="MSGame.GamePrerequisites")]
    public class GamePrerequisites : object, System.ComponentModel.INotifyPropertyChanged {

        /// <summary>
        /// Backing fields hold all the state, and each public property below reads and writes one
        /// of them. No DataMember sets IsRequired, so a field whose element is absent from incoming
        /// data keeps its default: null for lists, dictionaries and objects, and false for
        /// IsEditor.
        /// </summary>
        private System.Collections.Generic.List<Cyvavio.Service.CityData> CitiesDataField;

        private Cyvavio.Service.CloneOptions CloneOptionsField;

        /// <summary>
        /// Maps a string key to an integer. As with the lists, only replacing the whole dictionary
        /// raises a notification; adding or changing entries in place happens silently.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, int> ContentVersionsField;

        private System.Collections.Generic.List<Cyvavio.Service.CountryData> CountriesDataField;

        private System.Collections.Generic.List<Cyvavio.Service.UnitData> DefaultUnitsDataField;

        private Cyvavio.Service.MSGame.GameInfo InfoField;

        private bool IsEditorField;

        private Cyvavio.Service.MapData MapDataField;

        private System.Collections.Generic.List<Cyvavio.Service.MapPermissionData> MapPermissionsListField;

        private Cyvavio.Service.MapSettingsData MapSettingsField;

        private Cyvavio.Service.MSGame.GameSettings SettingsField;

        private System.Collections.Generic.List<Cyvavio.Service.UnitIconData> UnitIconDataField;

        private System.Collections.Generic.List<Cyvavio.Service.UnitRoleData> UnitRoleDataField;

        private System.Collections.Generic.List<Cyvavio.Service.UnitSoundData> UnitSoundDataField;

        /// <summary>
        /// Every property has the same shape: the getter returns the field, and the setter stores
        /// the value and notifies only on change. For reference-typed members the change test is
        /// reference identity. Assigning the same list instance again does nothing, while assigning
        /// a different list with identical contents still raises PropertyChanged.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<Cyvavio.Service.CityData> CitiesData {
            get {
                return this.CitiesDataField;
            }
            set {
                if ((object.ReferenceEquals(this.CitiesDataField, value) != true)) {
                    this.CitiesDataField = value;
                    this.RaisePropertyChanged("CitiesData");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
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

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<string, int> ContentVersions {
            get {
                return this.ContentVersionsField;
            }
            set {
                if ((object.ReferenceEquals(this.ContentVersionsField, value) != true)) {
                    this.ContentVersionsField = value;
                    this.RaisePropertyChanged("ContentVersions");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<Cyvavio.Service.CountryData> CountriesData {
            get {
                return this.CountriesDataField;
            }
            set {
                if ((object.ReferenceEquals(this.CountriesDataField, value) != true)) {
                    this.CountriesDataField = value;
                    this.RaisePropertyChanged("CountriesData");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<Cyvavio.Service.UnitData> DefaultUnitsData {
            get {
                return this.DefaultUnitsDataField;
            }
            set {
                if ((object.ReferenceEquals(this.DefaultUnitsDataField, value) != true)) {
                    this.DefaultUnitsDataField = value;
                    this.RaisePropertyChanged("DefaultUnitsData");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Cyvavio.Service.MSGame.GameInfo Info {
            get {
                return this.InfoField;
            }
            set {
                if ((object.ReferenceEquals(this.InfoField, value) != true)) {
                    this.InfoField = value;
                    this.RaisePropertyChanged("Info");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsEditor {
            get {
                return this.IsEditorField;
            }
            set {
                // Value-typed members compare with Equals instead. Setting IsEditor to false while
                // it is already false raises nothing; flipping it to true stores it and raises one
                // PropertyChanged carrying the name IsEditor.
                if ((this.IsEditorField.Equals(value) != true)) {
                    this.IsEditorField = value;
                    this.RaisePropertyChanged("IsEditor");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Cyvavio.Service.MapData MapData {
            get {
                return this.MapDataField;
            }
            set {
                if ((object.ReferenceEquals(this.MapDataField, value) != true)) {
                    this.MapDataField = value;
                    this.RaisePropertyChanged("MapData");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<Cyvavio.Service.MapPermissionData> MapPermissionsList {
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

        [System.Runtime.Serialization.DataMemberAttribute()]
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

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Cyvavio.Service.MSGame.GameSettings Settings {
            get {
                return this.SettingsField;
            }
            set {
                if ((object.ReferenceEquals(this.SettingsField, value) != true)) {
                    this.SettingsField = value;
                    this.RaisePropertyChanged("Settings");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<Cyvavio.Service.UnitIconData> UnitIconData {
            get {
                return this.UnitIconDataField;
            }
            set {
                if ((object.ReferenceEquals(this.UnitIconDataField, value) != true)) {
                    this.UnitIconDataField = value;
                    this.RaisePropertyChanged("UnitIconData");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<Cyvavio.Service.UnitRoleData> UnitRoleData {
            get {
                return this.UnitRoleDataField;
            }
            set {
                if ((object.ReferenceEquals(this.UnitRoleDataField, value) != true)) {
                    this.UnitRoleDataField = value;
                    this.RaisePropertyChanged("UnitRoleData");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<Cyvavio.Service.UnitSoundData> UnitSoundData {
            get {
                return this.UnitSoundDataField;
            }
            set {
                if ((object.ReferenceEquals(this.UnitSoundDataField, value) != true)) {
                    this.UnitSoundDataField = value;
                    this.RaisePropertyChanged("UnitSoundData");
                }
            }
        }

        /// <summary>
        /// Subscribers receive the sender and the property name string that each setter passes.
        /// Those strings must match the property names exactly, because INotifyPropertyChanged
        /// listeners identify the changed property by that text.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Protected so derived types can raise notifications for their own properties. Each setter
        /// calls it after updating the field, so a handler that reads the property back already
        /// sees the new value.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            // Copies the delegate into a local before the null test. A handler removed on another
            // thread between the test and the call therefore cannot turn the invocation into a
            // null dereference. With no subscribers the call does nothing.
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// Declares no data members, so it serializes as an empty element named GameInfo and
    /// deserializes to an instance with no state. It is reached through GamePrerequisites.Info.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="GameInfo")]
    public class GameInfo : object, System.ComponentModel.INotifyPropertyChanged {

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// Like GameInfo, it declares no data members and serializes as an empty element. It is reached
    /// through GamePrerequisites.Settings.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="GameSettings")]
    public class GameSettings : object, System.ComponentModel.INotifyPropertyChanged {

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
