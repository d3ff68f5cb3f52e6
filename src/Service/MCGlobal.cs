/*
 * Defines the serializable message types grouped under MCGlobal; its one nested message,
 * SubmitBugReport, carries a single BugReportData payload. The outer class keeps a thread-safe
 * PropertyChanged event and a RaisePropertyChanged helper that fires it. The nested message
 * extends EchoDuplexMessage, so its own this.RaisePropertyChanged call resolves on that message's
 * type hierarchy, not on the outer class, because a nested type holds no enclosing instance. Its
 * setter stores the new value first and only then notifies.
 */
namespace Cyvavio.Service {
    using System.Runtime.Serialization;
    
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="MCGlobal", Namespace="http://schemas.datacontract.org/2004/07/atWar.Messages")]
    public partial class MCGlobal : object, System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Backing delegate for PropertyChanged; it is null while no handler is attached, and the
        /// accessors replace it as a whole rather than mutating it.
        /// </summary>
        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedField;
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler propertyChanged;
                System.ComponentModel.PropertyChangedEventHandler propertyChanged2 = this.PropertyChangedField;
                do {
                    propertyChanged = propertyChanged2;
                    System.ComponentModel.PropertyChangedEventHandler propertyChanged3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(propertyChanged, value)));
                    // CompareExchange stores the combined delegate only if the field still holds
                    // the snapshot and returns what it held; if another thread changed it
                    // meanwhile, the loop retries with that newer value, so no concurrent
                    // subscription is lost.
                    propertyChanged2 = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedField, propertyChanged3, propertyChanged);
                }
                    while ((object.ReferenceEquals(propertyChanged2, propertyChanged) != true));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler propertyChanged;
                System.ComponentModel.PropertyChangedEventHandler propertyChanged2 = this.PropertyChangedField;
                do {
                    propertyChanged = propertyChanged2;
                    // Delegate.Remove drops the last matching registration; removing the only
                    // handler leaves null, and removing an absent one leaves the list as it was.
                    System.ComponentModel.PropertyChangedEventHandler propertyChanged3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(propertyChanged, value)));
                    propertyChanged2 = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedField, propertyChanged3, propertyChanged);
                }
                    while ((object.ReferenceEquals(propertyChanged2, propertyChanged) != true));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            // Reading into a local means a concurrent unsubscribe that sets the field to null
            // after the check cannot cause a null invocation.
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedField;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
        [global::System.Runtime.Serialization.DataContractAttribute(Name="MCGlobal.SubmitBugReport", Namespace="http://schemas.datacontract.org/2004/07/atWar.Messages")]
        public partial class SubmitBugReport : Cyvavio.Service.EchoDuplexMessage {
            
            /// <summary>
            /// Wire contract name is "MCGlobal.SubmitBugReport"; the peer matches on that attribute
            /// string, not on the C# class name.
            /// </summary>
            private Cyvavio.Service.BugReportData ReportField;
            
            [global::System.Runtime.Serialization.DataMemberAttribute()]
            public Cyvavio.Service.BugReportData Report {
                get {
                    return this.ReportField;
                }
                set {
                    // Reference comparison: assigning the same BugReportData instance again raises
                    // nothing, while a different but equal-looking instance still notifies.
                    if ((object.ReferenceEquals(this.ReportField, value) != true)) {
                        this.ReportField = value;
                        this.RaisePropertyChanged("Report");
                    }
                }
            }
        }
    }
}
