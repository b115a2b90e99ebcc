using UnityEngine;
using System.Collections.Generic;

namespace Drarinia
{
    // Отвечает за описание компоновки вертолета (и текстуры вертолета) в 
    // качестве метаинформации
    
    public class ConfiguratorPreset : MonoBehaviour
    {
        public ConfiguratorPresetNames.Names presetName;
        public Texture relatedHelicopterColor;
        /// <summary>
        /// Mandatory components show up as locked, pressed buttons. Optional ones show up as
        /// buttons the user can toggle.
        /// </summary>
        public List<ConfiguratorComponentNames.Names> mandatoryComponents;
        public List<ConfiguratorComponentNames.Names> optionalComponents;
    }
}
