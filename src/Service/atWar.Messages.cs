namespace Cyvavio.Service {
    using System.Runtime.Serialization;
    using System;
    
    
    /// <summary>
    ///Class to hold options on cloning a game - which game parts to clone. New game category and new game name.
    ///</summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CloneOptions", Namespace="http://schemas.datacontract.org/2004/07/atWar.Messages")]
    public class CloneOptions : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int CategoryIdField;
        
        private bool CloneBackgroundField;
        
        private bool CloneCountriesCitiesField;
        
        private bool CloneMapField;
        
        private bool CloneUnitsField;
        
        private string NameField;
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMemberAttribute()]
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

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CloneBackground {
            get {
                return this.CloneBackgroundField;
            }
            set {
                if ((this.CloneBackgroundField.Equals(value) != true)) {
                    this.CloneBackgroundField = value;
                    this.RaisePropertyChanged("CloneBackground");
                }
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CloneCountriesCities {
            get {
                return this.CloneCountriesCitiesField;
            }
            set {
                if ((this.CloneCountriesCitiesField.Equals(value) != true)) {
                    this.CloneCountriesCitiesField = value;
                    this.RaisePropertyChanged("CloneCountriesCities");
                }
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CloneMap {
            get {
                return this.CloneMapField;
            }
            set {
                if ((this.CloneMapField.Equals(value) != true)) {
                    this.CloneMapField = value;
                    this.RaisePropertyChanged("CloneMap");
                }
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CloneUnits {
            get {
                return this.CloneUnitsField;
            }
            set {
                if ((this.CloneUnitsField.Equals(value) != true)) {
                    this.CloneUnitsField = value;
                    this.RaisePropertyChanged("CloneUnits");
                }
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    
    /// <summary>
    ///Manually tweaked class to allow for specific access to sub-classes of MSContent and also allows for instancing.
    ///</summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MSContent", Namespace="http://schemas.datacontract.org/2004/07/atWar.Messages")]
    public class MSContent : object, System.ComponentModel.INotifyPropertyChanged {
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        ///<summary>
        ///Class added to allow for manually coded code generation to succeed.
        ///</summary>
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
        [System.Runtime.Serialization.DataContractAttribute(Name="MSContent.ContentInfo", Namespace="http://schemas.datacontract.org/2004/07/atWar.Messages")]
        public class ContentInfo : object, System.ComponentModel.INotifyPropertyChanged {
            
            private ContentName ContentNameField;
            
            private string ContentUrlField;
            
            private string ContentVersionField;

            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
            [System.Runtime.Serialization.DataMemberAttribute()]
            public ContentName ContentName {
                get {
                    return this.ContentNameField;
                }
                set {
                    if ((this.ContentNameField.Equals(value) != true)) {
                        this.ContentNameField = value;
                        this.RaisePropertyChanged("ContentName");
                    }
                }
            }
            
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
            [System.Runtime.Serialization.DataMemberAttribute()]
            public string ContentUrl {
                get {
                    return this.ContentUrlField;
                }
                set {
                    if ((object.ReferenceEquals(this.ContentUrlField, value) != true)) {
                        this.ContentUrlField = value;
                        this.RaisePropertyChanged("ContentUrl");
                    }
                }
            }
            
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
            [System.Runtime.Serialization.DataMemberAttribute()]
            public string ContentVersion {
                get {
                    return this.ContentVersionField;
                }
                set {
                    if ((object.ReferenceEquals(this.ContentVersionField, value) != true)) {
                        this.ContentVersionField = value;
                        this.RaisePropertyChanged("ContentVersion");
                    }
                }
            }

            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
            public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
            
            protected void RaisePropertyChanged(string propertyName) {
                System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
                if ((propertyChanged != null)) {
                    propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
                }
            }
        }
    }
    
    ///<remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserGroupInfo", Namespace="http://schemas.datacontract.org/2004/07/atWar.Messages")]
    public class UserGroupInfo : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int IdField;
        
        private bool IsOpenField;
        
        private string NameField;
        
        private System.Collections.ObjectModel.ObservableCollection<UserInfo> UsersField;
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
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

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsOpen {
            get {
                return this.IsOpenField;
            }
            set {
                if ((this.IsOpenField.Equals(value) != true)) {
                    this.IsOpenField = value;
                    this.RaisePropertyChanged("IsOpen");
                }
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<UserInfo> Users {
            get {
                return this.UsersField;
            }
            set {
                if ((object.ReferenceEquals(this.UsersField, value) != true)) {
                    this.UsersField = value;
                    this.RaisePropertyChanged("Users");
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
    
    ///<summary>
    ///Manually tweaked class to allow for specific access to sub-classes and also allows for instancing.
    ///</summary>
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TABuyUnits))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TurnAction", Namespace="http://schemas.datacontract.org/2004/07/atWar.Messages")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TAMoveTroop))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TAAttackTroop))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TASplitTroop))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TAMergeTroop))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TARetakeCity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TASendCash))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TASendTroop))]
    public class TurnAction : object, System.ComponentModel.INotifyPropertyChanged {
        
        private long TimeField;
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Time {
            get {
                return this.TimeField;
            }
            set {
                if ((this.TimeField.Equals(value) != true)) {
                    this.TimeField = value;
                    this.RaisePropertyChanged("Time");
                }
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// Class to represent movement of a troop to a new position, via temp-troop or to split origin home position. User configurable whether to move on-land or on-sea.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TAMoveTroop", Namespace="http://schemas.datacontract.org/2004/07/atWar.Messages")]
    public class TAMoveTroop : TurnAction {
        
        private bool IsMooredField;
        
        private bool IsOverlandField;
        
        private int ParentTroopIdField;
        
        private int PositionXField;
        
        private int PositionYField;
        
        private int TempTroopIdField;
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool IsMoored {
            get {
                return this.IsMooredField;
            }
            set {
                if ((this.IsMooredField.Equals(value) != true)) {
                    this.IsMooredField = value;
                    this.RaisePropertyChanged("IsMoored");
                }
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool IsOverland {
            get {
                return this.IsOverlandField;
            }
            set {
                if ((this.IsOverlandField.Equals(value) != true)) {
                    this.IsOverlandField = value;
                    this.RaisePropertyChanged("IsOverland");
                }
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int ParentTroopId {
            get {
                return this.ParentTroopIdField;
            }
            set {
                if ((this.ParentTroopIdField.Equals(value) != true)) {
                    this.ParentTroopIdField = value;
                    this.RaisePropertyChanged("ParentTroopId");
                }
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int TempTroopId {
            get {
                return this.TempTroopIdField;
            }
            set {
                if ((this.TempTroopIdField.Equals(value) != true)) {
                    this.TempTroopIdField = value;
                    this.RaisePropertyChanged("TempTroopId");
                }
            }
        }
    }
    
    /// <summary>
    /// Class to represent an attack between 2 troops.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TAAttackTroop", Namespace="http://schemas.datacontract.org/2004/07/atWar.Messages")]
    public class TAAttackTroop : TurnAction {
        
        private int AttackingTroopIdField;
        
        private int TargetTroopIdField;
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int AttackingTroopId {
            get {
                return this.AttackingTroopIdField;
            }
            set {
                if ((this.AttackingTroopIdField.Equals(value) != true)) {
                    this.AttackingTroopIdField = value;
                    this.RaisePropertyChanged("AttackingTroopId");
                }
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int TargetTroopId {
            get {
                return this.TargetTroopIdField;
            }
            set {
                if ((this.TargetTroopIdField.Equals(value) != true)) {
                    this.TargetTroopIdField = value;
                    this.RaisePropertyChanged("TargetTroopId");
                }
            }
        }
    }
    
    /// <summary>
    /// Class to represent splitting a new troop off a parent troop.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TASplitTroop", Namespace="http://schemas.datacontract.org/2004/07/atWar.Messages")]
    public class TASplitTroop : TurnAction {
        
        private TroopInfo NewTroopField;
        
        private int ParentTroopIdField;
        
        private int PixelMoveRangeLeftField;
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public TroopInfo NewTroop {
            get {
                return this.NewTroopField;
            }
            set {
                if ((object.ReferenceEquals(this.NewTroopField, value) != true)) {
                    this.NewTroopField = value;
                    this.RaisePropertyChanged("NewTroop");
                }
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int ParentTroopId {
            get {
                return this.ParentTroopIdField;
            }
            set {
                if ((this.ParentTroopIdField.Equals(value) != true)) {
                    this.ParentTroopIdField = value;
                    this.RaisePropertyChanged("ParentTroopId");
                }
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int PixelMoveRangeLeft {
            get {
                return this.PixelMoveRangeLeftField;
            }
            set {
                if ((this.PixelMoveRangeLeftField.Equals(value) != true)) {
                    this.PixelMoveRangeLeftField = value;
                    this.RaisePropertyChanged("PixelMoveRangeLeft");
                }
            }
        }
    }
    
    /// <summary>
    /// Class to represent merging 2 troops into one.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TAMergeTroop", Namespace="http://schemas.datacontract.org/2004/07/atWar.Messages")]
    public class TAMergeTroop : TurnAction {
        
        private int MergingTroopIdField;
        
        private int TargetTroopIdField;
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int MergingTroopId {
            get {
                return this.MergingTroopIdField;
            }
            set {
                if ((this.MergingTroopIdField.Equals(value) != true)) {
                    this.MergingTroopIdField = value;
                    this.RaisePropertyChanged("MergingTroopId");
                }
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int TargetTroopId {
            get {
                return this.TargetTroopIdField;
            }
            set {
                if ((this.TargetTroopIdField.Equals(value) != true)) {
                    this.TargetTroopIdField = value;
                    this.RaisePropertyChanged("TargetTroopId");
                }
            }
        }
    }
    
    /// <summary>
    /// Class to represent a troop moving into a city and taking it over.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TARetakeCity", Namespace="http://schemas.datacontract.org/2004/07/atWar.Messages")]
    public class TARetakeCity : TurnAction {
        
        private int CityIdField;
        
        private int RetakingTroopIdField;
        
        private int TempTroopIdField;
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int CityId {
            get {
                return this.CityIdField;
            }
            set {
                if ((this.CityIdField.Equals(value) != true)) {
                    this.CityIdField = value;
                    this.RaisePropertyChanged("CityId");
                }
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int RetakingTroopId {
            get {
                return this.RetakingTroopIdField;
            }
            set {
                if ((this.RetakingTroopIdField.Equals(value) != true)) {
                    this.RetakingTroopIdField = value;
                    this.RaisePropertyChanged("RetakingTroopId");
                }
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int TempTroopId {
            get {
                return this.TempTroopIdField;
            }
            set {
                if ((this.TempTroopIdField.Equals(value) != true)) {
                    this.TempTroopIdField = value;
                    this.RaisePropertyChanged("TempTroopId");
                }
            }
        }
    }
    
    /// <summary>
    /// Class to represent buying a bunch of units from a city.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TABuyUnits", Namespace="http://schemas.datacontract.org/2004/07/atWar.Messages")]
    public class TABuyUnits : TurnAction {
        
        private int CityIdField;
        
        private System.Collections.ObjectModel.ObservableCollection<UnitInfo> UnitsField;
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int CityId {
            get {
                return this.CityIdField;
            }
            set {
                if ((this.CityIdField.Equals(value) != true)) {
                    this.CityIdField = value;
                    this.RaisePropertyChanged("CityId");
                }
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.ObjectModel.ObservableCollection<UnitInfo> Units {
            get {
                return this.UnitsField;
            }
            set {
                if ((object.ReferenceEquals(this.UnitsField, value) != true)) {
                    this.UnitsField = value;
                    this.RaisePropertyChanged("Units");
                }
            }
        }
    }
    
    /// <summary>
    /// Class to represent sending cash to another player in the game.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TASendCash", Namespace="http://schemas.datacontract.org/2004/07/atWar.Messages")]
    public class TASendCash : TurnAction {
        
        private int AmountField;
        
        private int TargetPlayerIdField;
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int Amount {
            get {
                return this.AmountField;
            }
            set {
                if ((this.AmountField.Equals(value) != true)) {
                    this.AmountField = value;
                    this.RaisePropertyChanged("Amount");
                }
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int TargetPlayerId {
            get {
                return this.TargetPlayerIdField;
            }
            set {
                if ((this.TargetPlayerIdField.Equals(value) != true)) {
                    this.TargetPlayerIdField = value;
                    this.RaisePropertyChanged("TargetPlayerId");
                }
            }
        }
    }
    
    /// <summary>
    /// Class to represent sending a troop to another player in the game.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TASendTroop", Namespace="http://schemas.datacontract.org/2004/07/atWar.Messages")]
    public class TASendTroop : TurnAction {
        
        private int TargetPlayerIdField;
        
        private int TroopIdField;
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int TargetPlayerId {
            get {
                return this.TargetPlayerIdField;
            }
            set {
                if ((this.TargetPlayerIdField.Equals(value) != true)) {
                    this.TargetPlayerIdField = value;
                    this.RaisePropertyChanged("TargetPlayerId");
                }
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int TroopId {
            get {
                return this.TroopIdField;
            }
            set {
                if ((this.TroopIdField.Equals(value) != true)) {
                    this.TroopIdField = value;
                    this.RaisePropertyChanged("TroopId");
                }
            }
        }
    }

    ///<summary>
    ///Manually tweaked class to allow for specific access to sub-classes and also allows for instancing.
    ///</summary>
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(VictoryConditionData))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ActiveRecordOfVictoryConditionDataCGxnkJlm", Namespace="http://schemas.datacontract.org/2004/07/DLib.Data.ActiveRecord")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MySqlActiveRecordOfVictoryConditionDataCGxnkJlm))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AWActiveRecordOfVictoryConditionDataCGxnkJlm))]
    public class ActiveRecordOfVictoryConditionDataCGxnkJlm : object, System.ComponentModel.INotifyPropertyChanged {
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    ///<summary>
    ///Manually tweaked class to allow for specific access to sub-classes and also allows for instancing.
    ///</summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AWActiveRecordOfVictoryConditionDataCGxnkJlm))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MySqlActiveRecordOfVictoryConditionDataCGxnkJlm", Namespace="http://schemas.datacontract.org/2004/07/DLib.Data.ActiveRecord")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(VictoryConditionData))]
    public class MySqlActiveRecordOfVictoryConditionDataCGxnkJlm : ActiveRecordOfVictoryConditionDataCGxnkJlm {
    }
    
    ///<summary>
    ///Manually tweaked class to allow for specific access to sub-classes and also allows for instancing.
    ///</summary>
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(VictoryConditionData))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AWActiveRecordOfVictoryConditionDataCGxnkJlm", Namespace="http://schemas.datacontract.org/2004/07/atWar.Data")]
    public class AWActiveRecordOfVictoryConditionDataCGxnkJlm : MySqlActiveRecordOfVictoryConditionDataCGxnkJlm {
    }
}
