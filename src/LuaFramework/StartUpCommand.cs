namespace LuaFramework {
    /// <summary>
    /// Adds the managers to the "GameManager" object. GameManager comes last: its Awake starts the
    /// resource check and then uses the other managers.
    /// </summary>
    public class StartUpCommand : ControllerCommand {
        public override void Execute(IMessage message) {
            AppFacade.Instance.AddManager<LuaManager>(ManagerName.Lua);
            AppFacade.Instance.AddManager<ResourceManager>(ManagerName.Resource);
            AppFacade.Instance.AddManager<NetworkManager>(ManagerName.Network);
            AppFacade.Instance.AddManager<ThreadManager>(ManagerName.Thread);
            AppFacade.Instance.AddManager<GameManager>(ManagerName.Game);
        }
    }
}
