/*
 * Declares the data contracts for map records, map settings, units, purchasable items and the
 * items a user holds. The map record types form a chain ActiveRecordOfMapDataCGxnkJlm,
 * MySqlActiveRecordOfMapDataCGxnkJlm and AWActiveRecordOfMapDataCGxnkJlm, tied together by
 * KnownType lists. Each class that declares a property follows the same pattern: the setter
 * compares the new value with its backing field and, only on a change, stores it and raises
 * PropertyChanged with the property's name. Wire names come from the DataContract Name and the
 * property names, so renaming either changes what the serializer reads and writes. The types share
 * no state and need no call order.
 */
namespace Cyvavio.Service {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Top of the map record chain. Its KnownType list names both subclasses and MapData, so the
    /// data contract serializer accepts any of them where this base type is declared. It declares
    /// no data members and offers only change notification.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="ActiveRecordOfMapDataCGxnkJlm")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MySqlActiveRecordOfMapDataCGxnkJlm))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AWActiveRecordOfMapDataCGxnkJlm))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MapData))]
    public class ActiveRecordOfMapDataCGxnkJlm : object, System.ComponentModel.INotifyPropertyChanged {

        /// <summary>
        /// No class in this chain raises it, because none declares a property; a subclass would
        /// have to call RaisePropertyChanged, since C# lets a field-like event be invoked only in
        /// the class that declares it.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copies the handler into a local before the null check, so a handler removed from another
        /// thread between the check and the call cannot leave a null delegate to invoke. With no
        /// subscribers it does nothing. Each class below that declares its own PropertyChanged
        /// repeats this pattern.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// Adds no members. Its KnownType list repeats AWActiveRecordOfMapDataCGxnkJlm and MapData, so
    /// a value declared as this type may arrive as either of them.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="MySqlActiveRecordOfMapDataCGxnkJlm")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AWActiveRecordOfMapDataCGxnkJlm))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MapData))]
    public class MySqlActiveRecordOfMapDataCGxnkJlm : ActiveRecordOfMapDataCGxnkJlm {
    }
    
    /// <summary>
    /// Deepest level of the chain. It inherits PropertyChanged and RaisePropertyChanged from
    /// ActiveRecordOfMapDataCGxnkJlm and lists MapData as a known type.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="AWActiveRecordOfMapDataCGxnkJlm")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MapData))]
    public class AWActiveRecordOfMapDataCGxnkJlm : MySqlActiveRecordOfMapDataCGxnkJlm {
    }
    
    /// <summary>
    /// Declares nothing of its own, so all its serialized members come from its base class.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="VictoryConditionData")]
    public class VictoryConditionData : AWActiveRecordOfVictoryConditionDataCGxnkJlm {
    }
    
    /// <summary>
    /// A path color kept as text and a thickness kept as a double. With no Order set, the
    /// serializer writes the members alphabetically: PathColor, then PathThickness.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="MapSettingsData")]
    public class MapSettingsData : object, System.ComponentModel.INotifyPropertyChanged {

        private string PathColorField;

        private double PathThicknessField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PathColor {
            get {
                return this.PathColorField;
            }
            set {
                // Strings are compared by reference, not by content. Reassigning the same instance
                // raises nothing, but a string with equal text built at run time is a different
                // object, so it is stored and PropertyChanged fires again.
                if ((object.ReferenceEquals(this.PathColorField, value) != true)) {
                    this.PathColorField = value;
                    this.RaisePropertyChanged("PathColor");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double PathThickness {
            get {
                return this.PathThicknessField;
            }
            set {
                // double.Equals decides what counts as a change. Setting 2.0 over 2.0 raises
                // nothing, NaN over NaN also counts as equal, and -0.0 over 0.0 is treated as
                // unchanged, so the field keeps 0.0.
                if ((this.PathThicknessField.Equals(value) != true)) {
                    this.PathThicknessField = value;
                    this.RaisePropertyChanged("PathThickness");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// Has no data members. It serializes as an empty MapPermissionData contract and offers only
    /// change notification.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="MapPermissionData")]
    public class MapPermissionData : object, System.ComponentModel.INotifyPropertyChanged {

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// Like MapPermissionData, an empty contract under the name BugReportData, with change
    /// notification and no properties.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="BugReportData")]
    public class BugReportData : object, System.ComponentModel.INotifyPropertyChanged {

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// A unit's Id with two flags. IsDisabledForced and IsEnabled are independent fields: each
    /// setter touches only its own value and raises only its own name, so any rule relating the two
    /// has to be kept by the code that sets them.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="UnitData")]
    public class UnitData : object, System.ComponentModel.INotifyPropertyChanged {

        private int IdField;

        private bool IsDisabledForcedField;

        private bool IsEnabledField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Id {
            get {
                return this.IdField;
            }
            set {
                // int.Equals compares values, so Id fires PropertyChanged only when the number
                // changes: 7 to 8 fires, 7 to 7 does not.
                if ((this.IdField.Equals(value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsDisabledForced {
            get {
                return this.IsDisabledForcedField;
            }
            set {
                // A bool flag raises only when it flips. Assigning false to a fresh instance
                // raises nothing, because the field already defaults to false.
                if ((this.IsDisabledForcedField.Equals(value) != true)) {
                    this.IsDisabledForcedField = value;
                    this.RaisePropertyChanged("IsDisabledForced");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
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

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// Holds only an Id. UnitSoundData and UnitIconData below have the same shape, but none of the
    /// three derives from another, so the serializer will not take one where another is declared.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="UnitRoleData")]
    public class UnitRoleData : object, System.ComponentModel.INotifyPropertyChanged {

        private int IdField;

        [System.Runtime.Serialization.DataMemberAttribute()]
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

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// Same single-Id shape as UnitRoleData, serialized under the contract name UnitSoundData.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="UnitSoundData")]
    public class UnitSoundData : object, System.ComponentModel.INotifyPropertyChanged {

        private int IdField;

        [System.Runtime.Serialization.DataMemberAttribute()]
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

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// Same single-Id shape, under the contract name UnitIconData. Id reads 0 until it is set.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="UnitIconData")]
    public class UnitIconData : object, System.ComponentModel.INotifyPropertyChanged {

        private int IdField;

        [System.Runtime.Serialization.DataMemberAttribute()]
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

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// A purchasable item with its Cost, a duration in whole hours, its Id and an ItemType.
    /// UserModule.BuyPCItem compares Cost with the account's ProtoCoins before it asks the user to
    /// confirm.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="PCItemData")]
    public class PCItemData : object, System.ComponentModel.INotifyPropertyChanged {

        private int CostField;

        private int DurationHoursField;

        private int IdField;

        private Cyvavio.Service.PCItemType ItemTypeField;

        /// <summary>
        /// UserModule.BuyPCItem checks this with a strict less-than. With Cost 50 and 40
        /// ProtoCoins, the not-enough-funds dialog opens and the callback gets true, with no
        /// confirmation shown. With 50 ProtoCoins the check passes and the confirmation shows.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Cost {
            get {
                return this.CostField;
            }
            set {
                if ((this.CostField.Equals(value) != true)) {
                    this.CostField = value;
                    this.RaisePropertyChanged("Cost");
                }
            }
        }

        /// <summary>
        /// An int count of whole hours; this type does not turn it into a TimeSpan or a date.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DurationHours {
            get {
                return this.DurationHoursField;
            }
            set {
                if ((this.DurationHoursField.Equals(value) != true)) {
                    this.DurationHoursField = value;
                    this.RaisePropertyChanged("DurationHours");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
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

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Cyvavio.Service.PCItemType ItemType {
            get {
                return this.ItemTypeField;
            }
            set {
                // The enum value is boxed for Equals, which returns true only for the same enum
                // type with the same underlying number.
                if ((this.ItemTypeField.Equals(value) != true)) {
                    this.ItemTypeField = value;
                    this.RaisePropertyChanged("ItemType");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// An item the user holds: the item's id and the moment it stays active until. On an OK answer,
    /// UserModule.BuyPCItem replaces the account's whole list of these with the list from the
    /// answer, or with an empty list when that list is null.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="UserPCItemData")]
    public class UserPCItemData : object, System.ComponentModel.INotifyPropertyChanged {

        private System.DateTime ActiveToField;

        private int PCItemIdField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ActiveTo {
            get {
                return this.ActiveToField;
            }
            set {
                // DateTime.Equals compares ticks only. A value with the same ticks but a different
                // Kind, such as Utc instead of Local, counts as unchanged: the field keeps its old
                // Kind and no event fires.
                if ((this.ActiveToField.Equals(value) != true)) {
                    this.ActiveToField = value;
                    this.RaisePropertyChanged("ActiveTo");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PCItemId {
            get {
                return this.PCItemIdField;
            }
            set {
                if ((this.PCItemIdField.Equals(value) != true)) {
                    this.PCItemIdField = value;
                    this.RaisePropertyChanged("PCItemId");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
