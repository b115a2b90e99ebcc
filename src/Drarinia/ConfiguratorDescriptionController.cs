using UnityEngine;
using System.Collections.Generic;

namespace Drarinia
{
    // Данный класс отвечает за отображение текстовых описаний компонентов в настройках
    // Класс работает с классом ConfiguratorDescription как с объектом
    // обобщенного типа, который содержит метаинформацию о компоненте, для которого
    // это описание разработано (например, удобно показывать описание кресел при наведении
    // на компонент кресел, строя, таким образом эффект интерактивности)
    
    public class ConfiguratorDescriptionController : MonoBehaviour
    {
        public List<ConfiguratorDescription> descriptions;
        /// <summary>
        /// Only one controller can be reached through Instance, and the last to run Start takes it.
        /// </summary>
        private static ConfiguratorDescriptionController instance;
        private Drarinia.PositionFader backgroundFader;

        private ConfiguratorDescription currentlyActiveDescription;

        void Start()
        {
            instance = this;
            backgroundFader = GetComponent<Drarinia.PositionFader>();
            currentlyActiveDescription = null;
        }

        public static ConfiguratorDescriptionController Instance
        {
            get
            {
                return instance;
            }
        }

        // Отобразить требуемый компонент текстового описания
        public void ShowDescriptionOfAComponent(ConfiguratorComponentNames.Names componentName)
        {
            if (backgroundFader.IsFadedIn())
            {
                backgroundFader.Fade(false);
            }

            UpdateDescription(componentName);
            backgroundFader.Fade(true);
        }

        // Скрыть текущее текстовое описание с помощью фейдера фона
        public void HideCurrentDescription()
        {
            // Nothing is faded before any description has been shown. The description object
            // itself stays until it is replaced.
            if (currentlyActiveDescription != null)
            {
                backgroundFader.Fade(false);
            }
        }

        // Обновить текстовое описание при смене компоновки и 
        // выборе компонента для описания (сменить описание)
        private void UpdateDescription(ConfiguratorComponentNames.Names componentName)
        {
            if (currentlyActiveDescription != null)
            {
                // The old copy is destroyed even when no template matches. In that case
                // currentlyActiveDescription still points at the destroyed object.
                Destroy(currentlyActiveDescription.gameObject);
            }

            ConfiguratorDescription relatedDescription = GetDescriptionByName(componentName);

            if (relatedDescription != null)
            {
                currentlyActiveDescription = Instantiate(relatedDescription) as ConfiguratorDescription;
                // The copy is reparented under this object and reset to local zero position and
                // unit scale, so it sits inside the background panel.
                currentlyActiveDescription.transform.parent = transform;
                currentlyActiveDescription.transform.localPosition = Vector3.zero;
                currentlyActiveDescription.transform.localScale = Vector3.one;
            }
        }

        // Получение ссылки на требуемый компонент описания по имени компонента
        // из списка компонентов описания
        private ConfiguratorDescription GetDescriptionByName(ConfiguratorComponentNames.Names componentName)
        {
            ConfiguratorDescription relatedDescription = null;

            foreach (ConfiguratorDescription description in descriptions)
            {
                if (description.componentName == componentName)
                {
                    relatedDescription = description;
                    break;
                }
            }

            return relatedDescription;
        }
    }
}
