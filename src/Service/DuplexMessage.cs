/*
 * Declares the shared message shapes for the duplex service. DuplexMessage is the common base;
 * EchoDuplexMessage carries an int State and is the base of every request type in the other
 * service files; Response carries a ResponseCode, its own State and an untyped Data payload.
 * UserModule.BuyPCItem sends an EchoDuplexMessage and branches on the Code and Data of the
 * Response it gets back.
 */
namespace Cyvavio.Service {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// The KnownType list lets a member declared as DuplexMessage carry an EchoDuplexMessage or a
    /// Response.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="DuplexMessage")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(EchoDuplexMessage))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Response))]
    public class DuplexMessage : object, System.ComponentModel.INotifyPropertyChanged {

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="EchoDuplexMessage")]
    public class EchoDuplexMessage : DuplexMessage {

        private int StateField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int State {
            get {
                return this.StateField;
            }
            set {
                if ((this.StateField.Equals(value) != true)) {
                    this.StateField = value;
                    this.RaisePropertyChanged("State");
                }
            }
        }
    }
    
    /// <summary>
    /// Derives from DuplexMessage, not from EchoDuplexMessage, so its State is a separate
    /// declaration that uses the same member name.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="Response")]
    public class Response : DuplexMessage {

        private Cyvavio.Service.ResponseCode CodeField;

        private object DataField;

        private int StateField;

        /// <summary>
        /// ResponseCode.OK is 0, the enum default, so a Response whose Code is never set reads as
        /// OK. UserModule sets Failed explicitly when it builds a Response itself.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Cyvavio.Service.ResponseCode Code {
            get {
                return this.CodeField;
            }
            set {
                if ((this.CodeField.Equals(value) != true)) {
                    this.CodeField = value;
                    this.RaisePropertyChanged("Code");
                }
            }
        }

        /// <summary>
        /// Typed as object. On OK, UserModule reads it as AccountInfo; on failure, it compares its
        /// ToString with UserModule.NotEnoughProtoCoins. A null Data therefore falls through to the
        /// plain failure callback.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public object Data {
            get {
                return this.DataField;
            }
            set {
                if ((object.ReferenceEquals(this.DataField, value) != true)) {
                    this.DataField = value;
                    this.RaisePropertyChanged("Data");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int State {
            get {
                return this.StateField;
            }
            set {
                if ((this.StateField.Equals(value) != true)) {
                    this.StateField = value;
                    this.RaisePropertyChanged("State");
                }
            }
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ResponseCode")]
    public enum ResponseCode : int {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        OK = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Failed = 1,
    }
}
