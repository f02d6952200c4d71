/*
 * Holds one facade for the app, created on first use of Instance. Its constructor maps the
 * START_UP message to StartUpCommand, so StartUp runs that command through the controller.
 */
namespace LuaFramework {
    /// <summary>
    /// The game's facade: StartUp runs StartUpCommand, which adds the managers.
    /// </summary>
    public class AppFacade : Facade {
        public const string START_UP = "StartUp";
        private static AppFacade _instance;

        public AppFacade() {
            RegisterCommand(START_UP, typeof(StartUpCommand));
        }

        public static AppFacade Instance {
            get {
                if (_instance == null) {
                    _instance = new AppFacade();
                }
                return _instance;
            }
        }

        public void StartUp() {
            SendMessageCommand(START_UP);
        }
    }
}
