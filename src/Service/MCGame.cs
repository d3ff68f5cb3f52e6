namespace Cyvavio.Service.MCGame {
    using System.Runtime.Serialization;
    
    
    [System.Runtime.Serialization.DataContractAttribute(Name="MCGame.GetGamePrerequisites", Namespace="http://schemas.datacontract.org/2004/07/atWar.Messages")]
    public class GetGamePrerequisites : Cyvavio.Service.EchoDuplexMessage {
    }
}
