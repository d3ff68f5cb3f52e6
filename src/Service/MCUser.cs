/*
 * Groups user request messages as classes nested in MCUser, each serialized under a contract name
 * with the MCUser prefix. They cover a user's additional info, adding and removing friends and
 * ignores, donating reputation, and buying items. Every nested message derives from
 * EchoDuplexMessage and carries only ids, names and flags, with no logic of its own. The outer
 * MCUser has no data members, and its PropertyChanged is separate from the nested messages'
 * events.
 */
namespace Cyvavio.Service {
    using System.Runtime.Serialization;
    
    
    [System.Runtime.Serialization.DataContractAttribute(Name="MCUser")]
    public class MCUser : object, System.ComponentModel.INotifyPropertyChanged {

        /// <summary>
        /// Belongs to MCUser itself. Inside the nested messages, this.RaisePropertyChanged binds to
        /// the method inherited from DuplexMessage, so their changes go to DuplexMessage's event
        /// instead.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// A request carrying a single UserId; if it is left unset, 0 is what goes out.
        /// </summary>
        [System.Runtime.Serialization.DataContractAttribute(Name="MCUser.GetAdditionalUserInfo")]
        public class GetAdditionalUserInfo : Cyvavio.Service.EchoDuplexMessage {

            private int UserIdField;

            [System.Runtime.Serialization.DataMemberAttribute()]
            public int UserId {
                get {
                    return this.UserIdField;
                }
                set {
                    if ((this.UserIdField.Equals(value) != true)) {
                        this.UserIdField = value;
                        this.RaisePropertyChanged("UserId");
                    }
                }
            }
        }

        /// <summary>
        /// IsEnemy travels beside UserId and UserName, so one message type serves both values of
        /// the flag. AddIgnore below carries the same id and name but has no flag.
        /// </summary>
        [System.Runtime.Serialization.DataContractAttribute(Name="MCUser.AddFriend")]
        public class AddFriend : Cyvavio.Service.EchoDuplexMessage {

            private bool IsEnemyField;

            private int UserIdField;

            private string UserNameField;

            [System.Runtime.Serialization.DataMemberAttribute()]
            public bool IsEnemy {
                get {
                    return this.IsEnemyField;
                }
                set {
                    // Flipping IsEnemy from false to true raises PropertyChanged for IsEnemy once;
                    // setting true again raises nothing.
                    if ((this.IsEnemyField.Equals(value) != true)) {
                        this.IsEnemyField = value;
                        this.RaisePropertyChanged("IsEnemy");
                    }
                }
            }

            [System.Runtime.Serialization.DataMemberAttribute()]
            public int UserId {
                get {
                    return this.UserIdField;
                }
                set {
                    if ((this.UserIdField.Equals(value) != true)) {
                        this.UserIdField = value;
                        this.RaisePropertyChanged("UserId");
                    }
                }
            }

            [System.Runtime.Serialization.DataMemberAttribute()]
            public string UserName {
                get {
                    return this.UserNameField;
                }
                set {
                    if ((object.ReferenceEquals(this.UserNameField, value) != true)) {
                        this.UserNameField = value;
                        this.RaisePropertyChanged("UserName");
                    }
                }
            }
        }

        /// <summary>
        /// Unlike AddFriend, it sends no UserName, only the id and the IsEnemy flag.
        /// </summary>
        [System.Runtime.Serialization.DataContractAttribute(Name="MCUser.RemoveFriend")]
        public class RemoveFriend : Cyvavio.Service.EchoDuplexMessage {

            private bool IsEnemyField;

            private int UserIdField;

            [System.Runtime.Serialization.DataMemberAttribute()]
            public bool IsEnemy {
                get {
                    return this.IsEnemyField;
                }
                set {
                    if ((this.IsEnemyField.Equals(value) != true)) {
                        this.IsEnemyField = value;
                        this.RaisePropertyChanged("IsEnemy");
                    }
                }
            }

            [System.Runtime.Serialization.DataMemberAttribute()]
            public int UserId {
                get {
                    return this.UserIdField;
                }
                set {
                    if ((this.UserIdField.Equals(value) != true)) {
                        this.UserIdField = value;
                        this.RaisePropertyChanged("UserId");
                    }
                }
            }
        }

        /// <summary>
        /// Serialized as MCUser.AddIgnore. The matching RemoveIgnore below drops the name and sends
        /// only the id.
        /// </summary>
        [System.Runtime.Serialization.DataContractAttribute(Name="MCUser.AddIgnore")]
        public class AddIgnore : Cyvavio.Service.EchoDuplexMessage {

            private int UserIdField;

            private string UserNameField;

            [System.Runtime.Serialization.DataMemberAttribute()]
            public int UserId {
                get {
                    return this.UserIdField;
                }
                set {
                    if ((this.UserIdField.Equals(value) != true)) {
                        this.UserIdField = value;
                        this.RaisePropertyChanged("UserId");
                    }
                }
            }

            [System.Runtime.Serialization.DataMemberAttribute()]
            public string UserName {
                get {
                    return this.UserNameField;
                }
                set {
                    if ((object.ReferenceEquals(this.UserNameField, value) != true)) {
                        this.UserNameField = value;
                        this.RaisePropertyChanged("UserName");
                    }
                }
            }
        }

        /// <summary>
        /// Sends only UserId; the serializer writes the inherited State alongside it, before the
        /// derived members.
        /// </summary>
        [System.Runtime.Serialization.DataContractAttribute(Name="MCUser.RemoveIgnore")]
        public class RemoveIgnore : Cyvavio.Service.EchoDuplexMessage {

            private int UserIdField;

            [System.Runtime.Serialization.DataMemberAttribute()]
            public int UserId {
                get {
                    return this.UserIdField;
                }
                set {
                    if ((this.UserIdField.Equals(value) != true)) {
                        this.UserIdField = value;
                        this.RaisePropertyChanged("UserId");
                    }
                }
            }
        }

        /// <summary>
        /// Sends only the target UserId. The message does not add the id to
        /// UserModule.DonatedRepUserIds, which UserModule creates empty in its constructor.
        /// </summary>
        [System.Runtime.Serialization.DataContractAttribute(Name="MCUser.DonateRep")]
        public class DonateRep : Cyvavio.Service.EchoDuplexMessage {

            private int UserIdField;

            [System.Runtime.Serialization.DataMemberAttribute()]
            public int UserId {
                get {
                    return this.UserIdField;
                }
                set {
                    if ((this.UserIdField.Equals(value) != true)) {
                        this.UserIdField = value;
                        this.RaisePropertyChanged("UserId");
                    }
                }
            }
        }

        /// <summary>
        /// A message of this type fits the msg parameter of UserModule.BuyPCItem. That method
        /// checks the item's Cost against the account's ProtoCoins before sending and, on an OK
        /// answer, copies ProtoCoins and the item list from an AccountInfo in Data.
        /// </summary>
        [System.Runtime.Serialization.DataContractAttribute(Name="MCUser.BuyPCItem")]
        public class BuyPCItem : Cyvavio.Service.EchoDuplexMessage {

            private int PCItemIdField;

            /// <summary>
            /// Only the id is sent. The answer can still be a failure whose Data text equals
            /// UserModule.NotEnoughProtoCoins, which sends the user to the pay station prompt.
            /// </summary>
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
        }

        /// <summary>
        /// Adds an Alias string to the item id. As an EchoDuplexMessage, it can also be passed
        /// through UserModule.BuyPCItem.
        /// </summary>
        [System.Runtime.Serialization.DataContractAttribute(Name="MCUser.BuyIncognitoMode")]
        public class BuyIncognitoMode : Cyvavio.Service.EchoDuplexMessage {

            private string AliasField;

            private int PCItemIdField;

            /// <summary>
            /// A null or empty Alias is stored as given; the setter checks only reference equality.
            /// </summary>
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

            /// <summary>
            /// Written after Alias in alphabetical member order, following the inherited State.
            /// </summary>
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
        }
    }
}
