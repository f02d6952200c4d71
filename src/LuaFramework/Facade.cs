using System;
using System.Collections.Generic;
using UnityEngine;

namespace LuaFramework {
    /// <summary>
    /// Sends messages to the controller's commands and keeps the managers by name. Managers are
    /// components added to the scene's "GameManager" object.
    /// </summary>
    public class Facade {
        protected Controller m_controller = new Controller();
        private GameObject m_GameManager;
        private Dictionary<string, object> m_Managers = new Dictionary<string, object>();

        GameObject AppGameManager {
            get {
                if (m_GameManager == null) {
                    m_GameManager = GameObject.Find("GameManager");
                }
                return m_GameManager;
            }
        }

        public void RegisterCommand(string commandName, Type commandType) {
            m_controller.RegisterCommand(commandName, commandType);
        }

        public void SendMessageCommand(string message, object body = null) {
            m_controller.ExecuteCommand(new Message(message, body));
        }

        /// <summary>
        /// Adds the manager once; a second call with the same name returns the first one while it
        /// is not destroyed.
        /// </summary>
        public T AddManager<T>(string typeName) where T : Component {
            object result;
            if (m_Managers.TryGetValue(typeName, out result) && (Component)result != null) {
                return (T)result;
            }
            T c = AppGameManager.AddComponent<T>();
            m_Managers[typeName] = c;
            return c;
        }

        /// <summary>
        /// Null when no manager was added under the name.
        /// </summary>
        public T GetManager<T>(string typeName) where T : class {
            object manager;
            m_Managers.TryGetValue(typeName, out manager);
            return manager as T;
        }
    }
}
