/*
 * Declares more serializable contracts for service messages: a user identity, extra user
 * statistics, a contact entry that wraps a user, an id/text pair, an account description, and
 * several types with no members. AccountInfo is the largest, holding scalar account values
 * alongside lists of contacts, map categories and item records, so one account graph nests
 * ContactInfo and UserInfo objects. Every data member is a property whose setter updates its
 * backing field and raises PropertyChanged only when the value changes. Each class keeps its own
 * event, and instances share no state.
 */
namespace Cyvavio.Service {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// An enum contract with an int underlying type and no named members declared here;
    /// default(SortOrder) is 0.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="SortOrder")]
    public enum SortOrder : int {
    }
    
    /// <summary>
    /// Identifies a user by numeric Id and display Name, with a flag for incognito mode.
    /// ContactInfo embeds one of these as its User.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="UserInfo")]
    public class UserInfo : object, System.ComponentModel.INotifyPropertyChanged {

        private int IdField;

        private bool IsIncognitoField;

        private string NameField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Id {
            get {
                return this.IdField;
            }
            set {
                // Id compares by value. Assigning 42 when Id already holds 42 returns without
                // notifying, while assigning 43 stores it and raises PropertyChanged with the name
                // Id.
                if ((this.IdField.Equals(value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsIncognito {
            get {
                return this.IsIncognitoField;
            }
            set {
                if ((this.IsIncognitoField.Equals(value) != true)) {
                    this.IsIncognitoField = value;
                    this.RaisePropertyChanged("IsIncognito");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                // Strings compare by reference, not by content. Assigning a newly built string
                // equal to the current Name still raises a notification, while assigning the very
                // same instance, or null over null, does not.
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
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
    /// Carries per-user statistics beside UserInfo. It holds no user Id or reference, so nothing in
    /// the object itself ties it to a particular UserInfo.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="AdditionalUserInfo")]
    public class AdditionalUserInfo : object, System.ComponentModel.INotifyPropertyChanged {

        private string CoalitionField;

        private int EloField;

        private bool IsAFKField;

        private string LocationField;

        private int RepField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Coalition {
            get {
                return this.CoalitionField;
            }
            set {
                if ((object.ReferenceEquals(this.CoalitionField, value) != true)) {
                    this.CoalitionField = value;
                    this.RaisePropertyChanged("Coalition");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Elo {
            get {
                return this.EloField;
            }
            set {
                // Elo and Rep are plain ints with no range checks, so any value, including a
                // negative one, is stored and announced. An unchanged value, such as 1500 over
                // 1500, raises nothing.
                if ((this.EloField.Equals(value) != true)) {
                    this.EloField = value;
                    this.RaisePropertyChanged("Elo");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsAFK {
            get {
                return this.IsAFKField;
            }
            set {
                if ((this.IsAFKField.Equals(value) != true)) {
                    this.IsAFKField = value;
                    this.RaisePropertyChanged("IsAFK");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Location {
            get {
                return this.LocationField;
            }
            set {
                if ((object.ReferenceEquals(this.LocationField, value) != true)) {
                    this.LocationField = value;
                    this.RaisePropertyChanged("Location");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Rep {
            get {
                return this.RepField;
            }
            set {
                if ((this.RepField.Equals(value) != true)) {
                    this.RepField = value;
                    this.RaisePropertyChanged("Rep");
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
    /// Describes one entry in a contact list: the contact's UserInfo, a ContactType value, and a
    /// preformatted last-seen text kept as a string rather than a timestamp.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="ContactInfo")]
    public class ContactInfo : object, System.ComponentModel.INotifyPropertyChanged {

        private string LastSeenTextField;

        private Cyvavio.Service.ContactType TypeField;

        private Cyvavio.Service.UserInfo UserField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LastSeenText {
            get {
                return this.LastSeenTextField;
            }
            set {
                if ((object.ReferenceEquals(this.LastSeenTextField, value) != true)) {
                    this.LastSeenTextField = value;
                    this.RaisePropertyChanged("LastSeenText");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Cyvavio.Service.ContactType Type {
            get {
                return this.TypeField;
            }
            set {
                // Type is compared with Equals rather than by reference, so only a value that
                // differs by that comparison is stored and announced.
                if ((this.TypeField.Equals(value) != true)) {
                    this.TypeField = value;
                    this.RaisePropertyChanged("Type");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Cyvavio.Service.UserInfo User {
            get {
                return this.UserField;
            }
            set {
                // Replacing User with another UserInfo raises User here. Changes made inside the
                // existing UserInfo raise only that object's own PropertyChanged, so a listener on
                // ContactInfo alone does not see, for example, a renamed user.
                if ((object.ReferenceEquals(this.UserField, value) != true)) {
                    this.UserField = value;
                    this.RaisePropertyChanged("User");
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
    /// Declares no data members and serializes as an empty element named ScenarioInfo. It offers
    /// the notification event, but no property here raises it.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="ScenarioInfo")]
    public class ScenarioInfo : object, System.ComponentModel.INotifyPropertyChanged {

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// Same empty shape as ScenarioInfo, under the contract name TroopInfo.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="TroopInfo")]
    public class TroopInfo : object, System.ComponentModel.INotifyPropertyChanged {

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// Same empty shape again, under the contract name UnitInfo.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="UnitInfo")]
    public class UnitInfo : object, System.ComponentModel.INotifyPropertyChanged {

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// Pairs an integer Id with a text Value. AccountInfo.MapCategories holds a list of them, and
    /// ToString below exposes only the text.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="ValueId")]
    public class ValueId : object, System.ComponentModel.INotifyPropertyChanged {

        private int IdField;

        private string ValueField;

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
        public string Value {
            get {
                return this.ValueField;
            }
            set {
                if ((object.ReferenceEquals(this.ValueField, value) != true)) {
                    this.ValueField = value;
                    this.RaisePropertyChanged("Value");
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

        /// <summary>
        /// A ComboBox without an item template shows ToString(): the category combo box shows Value.
        /// </summary>
        public override string ToString() {
            // Returns the stored field directly, so a ValueId whose Value was never set, or was
            // set to null, yields null rather than an empty string. Id never appears in the text,
            // so two entries with the same Value look identical when displayed.
            return this.ValueField;
        }
    }
    
    /// <summary>
    /// Describes an account: identity strings, a position value, integer counters for coins, rank
    /// and spent points, and lists of contacts, donated-to user ids, map categories and two kinds
    /// of item records.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="AccountInfo")]
    public class AccountInfo : object, System.ComponentModel.INotifyPropertyChanged {

        private string AliasField;

        /// <summary>
        /// Lists are exposed as the live instances. Adding or removing entries changes this object
        /// without any PropertyChanged, so listeners relying on notifications see a change only
        /// when a new list is assigned.
        /// </summary>
        private System.Collections.Generic.List<Cyvavio.Service.ContactInfo> ContactsField;

        /// <summary>
        /// Holds plain user ids. Nothing here prevents duplicates or checks that an id names an
        /// existing user, so a list such as 7, 7, 12 is stored exactly as given.
        /// </summary>
        private System.Collections.Generic.List<int> DonatedRepUserIdsField;

        private int IdField;

        private string LoginField;

        /// <summary>
        /// Category entries as id/text pairs, with their order and any duplicates kept exactly as
        /// received or assigned.
        /// </summary>
        private System.Collections.Generic.List<Cyvavio.Service.ValueId> MapCategoriesField;

        private System.Collections.Generic.List<Cyvavio.Service.PCItemData> PCItemsField;

        private Cyvavio.Service.AccountPosition PositionField;

        private int ProtoCoinsField;

        private int RankField;

        private int SPSpentField;

        private int SPSpentUpgradesField;

        private System.Collections.Generic.List<Cyvavio.Service.UserPCItemData> UserPCItemsField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Alias {
            get {
                return this.AliasField;
            }
            set {
                if ((object.ReferenceEquals(this.AliasField, value) != true)) {
                    this.AliasField = value;
                    this.RaisePropertyChanged("Alias");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<Cyvavio.Service.ContactInfo> Contacts {
            get {
                return this.ContactsField;
            }
            set {
                if ((object.ReferenceEquals(this.ContactsField, value) != true)) {
                    this.ContactsField = value;
                    this.RaisePropertyChanged("Contacts");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<int> DonatedRepUserIds {
            get {
                return this.DonatedRepUserIdsField;
            }
            set {
                if ((object.ReferenceEquals(this.DonatedRepUserIdsField, value) != true)) {
                    this.DonatedRepUserIdsField = value;
                    this.RaisePropertyChanged("DonatedRepUserIds");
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

        /// <summary>
        /// Login and Alias are separate strings. Setting one never touches the other, and both
        /// compare by reference like the other string members.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Login {
            get {
                return this.LoginField;
            }
            set {
                if ((object.ReferenceEquals(this.LoginField, value) != true)) {
                    this.LoginField = value;
                    this.RaisePropertyChanged("Login");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<Cyvavio.Service.ValueId> MapCategories {
            get {
                return this.MapCategoriesField;
            }
            set {
                if ((object.ReferenceEquals(this.MapCategoriesField, value) != true)) {
                    this.MapCategoriesField = value;
                    this.RaisePropertyChanged("MapCategories");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<Cyvavio.Service.PCItemData> PCItems {
            get {
                return this.PCItemsField;
            }
            set {
                if ((object.ReferenceEquals(this.PCItemsField, value) != true)) {
                    this.PCItemsField = value;
                    this.RaisePropertyChanged("PCItems");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Cyvavio.Service.AccountPosition Position {
            get {
                return this.PositionField;
            }
            set {
                // Position compares with Equals, not by reference, so only a differing value is
                // stored and announced under the name Position.
                if ((this.PositionField.Equals(value) != true)) {
                    this.PositionField = value;
                    this.RaisePropertyChanged("Position");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ProtoCoins {
            get {
                return this.ProtoCoinsField;
            }
            set {
                // ProtoCoins, Rank, SPSpent and SPSpentUpgrades all accept any int without bounds.
                // For example, moving ProtoCoins from 100 to 80 stores 80 and raises one
                // notification, while setting 80 again raises none.
                if ((this.ProtoCoinsField.Equals(value) != true)) {
                    this.ProtoCoinsField = value;
                    this.RaisePropertyChanged("ProtoCoins");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Rank {
            get {
                return this.RankField;
            }
            set {
                if ((this.RankField.Equals(value) != true)) {
                    this.RankField = value;
                    this.RaisePropertyChanged("Rank");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SPSpent {
            get {
                return this.SPSpentField;
            }
            set {
                if ((this.SPSpentField.Equals(value) != true)) {
                    this.SPSpentField = value;
                    this.RaisePropertyChanged("SPSpent");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SPSpentUpgrades {
            get {
                return this.SPSpentUpgradesField;
            }
            set {
                if ((this.SPSpentUpgradesField.Equals(value) != true)) {
                    this.SPSpentUpgradesField = value;
                    this.RaisePropertyChanged("SPSpentUpgrades");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<Cyvavio.Service.UserPCItemData> UserPCItems {
            get {
                return this.UserPCItemsField;
            }
            set {
                if ((object.ReferenceEquals(this.UserPCItemsField, value) != true)) {
                    this.UserPCItemsField = value;
                    this.RaisePropertyChanged("UserPCItems");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Each setter calls this only after writing its field, so a handler that reads the
        /// property back observes the new value.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            // Reads the event once into a local, so a handler detached concurrently between the
            // null check and the call cannot cause a null dereference. With no handlers, nothing
            // is raised.
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
