/*
 * Tags a scene object with the component name it represents.
 */
using UnityEngine;

namespace Drarinia
{
    // Внутреннее отображение компонентов
    public class ConfiguratorComponent : MonoBehaviour
    {
        public ConfiguratorComponentNames.Names componentName;
    }
}
