/*
 * Declares GetGamePrerequisites, a request message with no fields beyond the inherited State.
 */
namespace Cyvavio.Service.MCGame {
    using System.Runtime.Serialization;
    
    
    [System.Runtime.Serialization.DataContractAttribute(Name="MCGame.GetGamePrerequisites")]
    public class GetGamePrerequisites : Cyvavio.Service.EchoDuplexMessage {
    }
}
