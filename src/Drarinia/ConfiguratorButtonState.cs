using UnityEngine;

namespace Drarinia
{
    // Данный класс описывает состояния кнопок в зависимости от их активности, как графических элементов (компонентов)
    public class ConfiguratorButtonState
    {
        /// <summary>
        /// Visual states of a button as a graphic element.
        /// </summary>
        public enum States { IDLE, PRESSED, HOVER };
        public States state;
    }
}
