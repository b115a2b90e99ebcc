using UnityEngine;

namespace Drarinia
{
    // Класс отображения текстового описания компонента
    // Содержит метаинформацию относительно имени компонента, к которому
    // прикреплено текстовое описание
    public class ConfiguratorDescription : MonoBehaviour
    {
        /// <summary>
        /// Used to match this template to a component when hovering over it.
        /// </summary>
        public ConfiguratorComponentNames.Names componentName;
    }
}
