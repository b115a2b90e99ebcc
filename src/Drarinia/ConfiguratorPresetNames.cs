using UnityEngine;

namespace Drarinia
{
    // Класс, описывающий имена компоновок
    // Необходим для обращения к ассетам по имени
    public class ConfiguratorPresetNames
    {
        /// <summary>
        /// UNKNOWN is first, so it is the default value of an unset field.
        /// </summary>
        public enum Names { UNKNOWN, CORPORATIVE, TRAINING, MEDICAL, PASSENGER, RESCUE, TRANSPORT };
    }
}
