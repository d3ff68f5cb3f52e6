/*
 * Declares two admin request messages: MuteUser carries a channel id, a duration and a user id,
 * and WarnUser carries a user id. Both inherit State and change notification from
 * EchoDuplexMessage. Because no contract Namespace is set, the serializer derives it from the CLR
 * namespace Cyvavio.Service.MCAdmin, so moving these classes to another namespace changes their
 * wire identity.
 */
namespace Cyvavio.Service.MCAdmin {
    using System.Runtime.Serialization;
    
    
    [System.Runtime.Serialization.DataContractAttribute(Name="MCAdmin.MuteUser")]
    public class MuteUser : Cyvavio.Service.EchoDuplexMessage {

        private int ChannelIdField;

        private int DurationField;

        private int UserIdField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ChannelId {
            get {
                return this.ChannelIdField;
            }
            set {
                if ((this.ChannelIdField.Equals(value) != true)) {
                    this.ChannelIdField = value;
                    this.RaisePropertyChanged("ChannelId");
                }
            }
        }

        /// <summary>
        /// An int whose unit the type does not state. If it is never set, 0 is what goes out.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Duration {
            get {
                return this.DurationField;
            }
            set {
                if ((this.DurationField.Equals(value) != true)) {
                    this.DurationField = value;
                    this.RaisePropertyChanged("Duration");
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
    /// Carries only the target UserId, beside the inherited State.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="MCAdmin.WarnUser")]
    public class WarnUser : Cyvavio.Service.EchoDuplexMessage {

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
}
