namespace Cyvavio.Service {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AccountPosition", Namespace="http://schemas.datacontract.org/2004/07/atWar.Data")]
    public enum AccountPosition : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Normal = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Elite = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Mod = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Admin = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Guest = 4,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AdminCommand", Namespace="http://schemas.datacontract.org/2004/07/atWar.Messages")]
    public enum AdminCommand : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Help = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        D = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        V = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GameName = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EndTurn = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CloseGame = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Kick = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Integrity = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Debug = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AddUnits = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Silence = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Point = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Reload = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Status = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Fail = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReloadScenarios = 15,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Addins = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LoadAddin = 17,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UnloadAddin = 18,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UnloadAllAddins = 19,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReloadAddins = 20,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DisableAddins = 21,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DisableSaving = 22,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Cmd = 23,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DeleteOldMaps = 24,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReloadLocalization = 25,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ChatChannel", Namespace="http://schemas.datacontract.org/2004/07/atWar.Messages")]
    public enum ChatChannel : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        All = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        System = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Global = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Room = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Game = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Private = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Allies = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Coalition = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Mods = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Announcement = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Warning = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Command = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Listen = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Help = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Radio = 14,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CoalitionPosition", Namespace="http://schemas.datacontract.org/2004/07/atWar.Data")]
    public enum CoalitionPosition : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Soldier = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Officer = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Leader = 3,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ContactType", Namespace="http://schemas.datacontract.org/2004/07/atWar.Data")]
    public enum ContactType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Friend = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Enemy = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Coalition = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Ignore = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Moderator = 4,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ContentName", Namespace="http://schemas.datacontract.org/2004/07/atWar.Messages")]
    public enum ContentName : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Map = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FlatMap = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MapVersions = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MapBackground = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MapBackgroundProcessed = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MapCountryImages = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MapCityImages = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MapUnitImages = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Sounds = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Avatar = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Scenario = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CustomCountryImages = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CustomUnitImages = 12,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="Service.DuplexService", CallbackContract=typeof(Cyvavio.Service.DuplexServiceCallback))]
    public interface DuplexService {
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, AsyncPattern=true, Action="http://tempuri.org/DuplexService/SendToService")]
        System.IAsyncResult BeginSendToService(Cyvavio.Service.DuplexMessage msg, System.AsyncCallback callback, object asyncState);
        
        void EndSendToService(System.IAsyncResult result);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GameSort", Namespace="http://schemas.datacontract.org/2004/07/atWar.Messages")]
    public enum GameSort : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Week = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Players = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Rank = 2,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GameType", Namespace="http://schemas.datacontract.org/2004/07/atWar.Data")]
    public enum GameType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Normal = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Teams = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CoalitionWar = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Tutorial = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Editor = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Duel = 5,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GameTypeFilter", Namespace="http://schemas.datacontract.org/2004/07/atWar.Messages")]
    public enum GameTypeFilter : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ShowAll = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OpenGames = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LockedGames = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PrivateGames = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Scenarios = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MyGames = 5,
    }

    public interface IServiceConnection{
        event Action<DuplexMessage> MessageReceived;
        event Action<bool> MessageSent;
        event Action<String,bool> Disconnected;
        event Action Ready;

        bool IsOpen
        {
            get;
        }
        bool IsReady
        {
            get;
        }
        void Close(Action callback);
        void Open();
        void SendMessage(DuplexMessage msg);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="JoiningPolicy", Namespace="http://schemas.datacontract.org/2004/07/atWar.Data")]
    public enum JoiningPolicy : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FreeForAll = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Applications = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Invites = 2,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MedalType", Namespace="http://schemas.datacontract.org/2004/07/atWar.Messages")]
    public enum MedalType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Bronze = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Silver = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Gold = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Crimson = 4,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MoveActionType", Namespace="http://schemas.datacontract.org/2004/07/atWar.Messages")]
    public enum MoveActionType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Move = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Merge = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Attack = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Moor = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AttackFriendly = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AttackDefenceLine = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RetakeCity = 7,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PCItemType", Namespace="http://schemas.datacontract.org/2004/07/atWar.Data")]
    public enum PCItemType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SPBoost = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ResetUpgrades = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PromoteMap = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PromoteScenario = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PromoteGame = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IncognitoMode = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PCUpgrade = 7,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface DuplexServiceCallback {
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/DuplexService/SendToClient")]
        void SendToClient(Cyvavio.Service.DuplexMessage msg);
    }
}
