/*
 * Nests the SignIn request inside the partial class MCGlobal, and its contract name carries the
 * MCGlobal prefix. SignIn carries Hash, KGameAuthToken and Login as strings and LanguageId as an
 * int, on top of the State it inherits from EchoDuplexMessage. Each setter raises PropertyChanged
 * only when its backing field changes.
 */
namespace Cyvavio.Service {
    using System.Runtime.Serialization;
    
    
    public partial class MCGlobal {

        /// <summary>
        /// The inherited State is written first, then these members in alphabetical order: Hash,
        /// KGameAuthToken, LanguageId, Login. That matches their order here.
        /// </summary>
        [System.Runtime.Serialization.DataContractAttribute(Name="MCGlobal.SignIn")]
        public class SignIn : Cyvavio.Service.EchoDuplexMessage {

            private string HashField;

            private string KGameAuthTokenField;

            private int LanguageIdField;

            private string LoginField;

            [System.Runtime.Serialization.DataMemberAttribute()]
            public string Hash {
                get {
                    return this.HashField;
                }
                set {
                    // Strings are compared by reference, so equal text held in another instance
                    // raises PropertyChanged again, while null over null raises nothing.
                    if ((object.ReferenceEquals(this.HashField, value) != true)) {
                        this.HashField = value;
                        this.RaisePropertyChanged("Hash");
                    }
                }
            }

            [System.Runtime.Serialization.DataMemberAttribute()]
            public string KGameAuthToken {
                get {
                    return this.KGameAuthTokenField;
                }
                set {
                    if ((object.ReferenceEquals(this.KGameAuthTokenField, value) != true)) {
                        this.KGameAuthTokenField = value;
                        this.RaisePropertyChanged("KGameAuthToken");
                    }
                }
            }

            [System.Runtime.Serialization.DataMemberAttribute()]
            public int LanguageId {
                get {
                    return this.LanguageIdField;
                }
                set {
                    // Defaults to 0 and is sent as 0 when it is never assigned.
                    if ((this.LanguageIdField.Equals(value) != true)) {
                        this.LanguageIdField = value;
                        this.RaisePropertyChanged("LanguageId");
                    }
                }
            }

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
        }
    }
}
