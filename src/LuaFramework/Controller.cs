using System;
using System.Collections.Generic;

namespace LuaFramework {
    /// <summary>
    /// Keeps the command type registered for each message name and runs a new command for each
    /// message sent under that name. A message with no command is dropped.
    /// </summary>
    public class Controller {
        private readonly Dictionary<string, Type> m_commandMap = new Dictionary<string, Type>();

        public void RegisterCommand(string commandName, Type commandType) {
            m_commandMap[commandName] = commandType;
        }

        public void ExecuteCommand(IMessage note) {
            Type commandType;
            if (!m_commandMap.TryGetValue(note.Name, out commandType)) {
                return;
            }
            ICommand command = (ICommand)Activator.CreateInstance(commandType);
            command.Execute(note);
        }
    }
}
