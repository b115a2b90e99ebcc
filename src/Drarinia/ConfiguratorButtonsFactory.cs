using UnityEngine;
using System.Collections.Generic;

namespace Drarinia
{
    // Класс, отвечающий за создание новых элементов компоновки на существующих компонентах из ассетов

    public class ConfiguratorButtonsFactory : MonoBehaviour
    {
        /// <summary>
        /// Template buttons. Their order matters: the first one matching a component name is used.
        /// </summary>
        public List<ConfiguratorButton> buttons;
        private static ConfiguratorButtonsFactory instance;

        void Start()
        {
            instance = this;
        }

        public static ConfiguratorButtonsFactory Instance
        {
            get
            {
                return instance;
            }
        }

        // Поиск готовых объектов из списка ассетов и создание на их основе
        // новых объектов по имени
        public ConfiguratorButton InstantiateNewButton(ConfiguratorComponentNames.Names name)
        {
            ConfiguratorButton relatedButton = null;
            foreach (ConfiguratorButton button in buttons)
            {
                if (button.GetButtonRelatedComponent() == name)
                {
                    relatedButton = button;
                    break;
                }
            }

            ConfiguratorButton instantiatedButton = null;
            if (relatedButton != null)
            {
                instantiatedButton = Instantiate(relatedButton) as ConfiguratorButton;
            }

            return instantiatedButton;
        }
    }
}
