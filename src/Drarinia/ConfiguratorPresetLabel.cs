using UnityEngine;

namespace Drarinia
{
    // Класс, обнащающий метинформацией (и хранящий оную) текстурные метки кнопок "стиля жизни"
    public class ConfiguratorPresetLabel : MonoBehaviour
    {
        /// <summary>
        /// Links a preset label texture to its preset.
        /// </summary>
        public ConfiguratorPresetNames.Names relatedPresetName;
    }
}
