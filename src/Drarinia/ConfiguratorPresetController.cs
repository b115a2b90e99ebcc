/*
 * Loads a helicopter preset by name, builds its component buttons and routes each button state
 * change to the description panel and renderer. Loading is staged with coroutines: the default
 * preset loads 0.2 s after Start, and each LoadNewPreset hides the old panel and description,
 * rebuilds the buttons after 0.1 s and fades the panel in after 0.2 s, so the rebuild happens
 * while the panel is hidden. Mandatory components get pressed buttons with press propagation off;
 * optional ones also join the exclusive group.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace Drarinia
{
    // Данный класс оказывает внутреннее управление всеми компонентами
    // для менеджмента скриптов, ответственных за поведение компонентов,
    // за обновление окна текстового описания и за текстуры вертолета
    public class ConfiguratorPresetController : MonoBehaviour
    {
        public List<ConfiguratorPreset> availablePresets;
        public ConfiguratorPreset defaultPreset;
        /// <summary>
        /// Selects the handler: touch mode tracks one active button and clears the previous one's
        /// hover before the shared mouse handling runs.
        /// </summary>
        public bool usesTouchInterface;
        public ConfiguratorButtonsFactory buttonsFactory;
        public ConfiguratorPresetVisualiser visualiser;

        private ConfiguratorPreset currentPreset;
        /// <summary>
        /// Used only in touch mode: the button touched last, or null after the same button is
        /// touched twice in a row.
        /// </summary>
        private ConfiguratorButton lastActivatedButton;
        
        private static ConfiguratorPresetController instance;

        void Awake()
        {
            // Set in Awake so the instance exists before the Start of any other object runs.
            instance = this;
        }

        void Start()
        {
            currentPreset = null;
            lastActivatedButton = null;
            StartCoroutine(WaitBeforeNewPresetIsLoaded());
        }

        public static ConfiguratorPresetController Instance
        {
            get
            {
                return instance;
            }
        }

        private IEnumerator WaitBeforeNewPresetIsLoaded()
        {
            // By this time the singletons that other scripts set in their Start, such as the
            // description controller and exclusive group, are assigned.
            yield return new WaitForSeconds(0.2f);
            LoadNewPreset(defaultPreset.presetName);
        }

        // Загрузить новую компоновку
        public void LoadNewPreset(ConfiguratorPresetNames.Names newPresetName)
        {
            // Asking for the preset already shown does nothing; on the first load currentPreset is
            // null, so this check is skipped.
            if (currentPreset != null)
            {
                if (newPresetName == currentPreset.presetName)
                {
                    return;
                }
            }

            // Only an already loaded preset has a description and a visible panel to hide.
            if (currentPreset != null)
            {
                ConfiguratorDescriptionController descriptionController = 
                    ConfiguratorDescriptionController.Instance;
                descriptionController.HideCurrentDescription();

                visualiser.ShowPanel(false);
            }

            // Both timers start from this call: buttons are rebuilt at 0.1 s, the panel fades in
            // at 0.2 s.
            StartCoroutine(ProceedLoadingAfterSomeTime(0.1f, newPresetName));
            StartCoroutine(ShowPanelAferSomeTime(0.2f));
        }

        private IEnumerator ShowPanelAferSomeTime(float time)
        {
            yield return new WaitForSeconds(time);
            visualiser.ShowPanel(true);
        }

        private IEnumerator ProceedLoadingAfterSomeTime(float time, ConfiguratorPresetNames.Names newPresetName)
        {
            yield return new WaitForSeconds(time);
            PresetLoadingMainPart(newPresetName);
        }

        // Управление "включениями/выключениями" компонентов вертолета
        // по описанию компоновки.
        private void PresetLoadingMainPart(ConfiguratorPresetNames.Names newPresetName)
        {
            // Removes the previous preset's buttons; on the first load there is nothing to remove.
            if (currentPreset != null)
            {
                visualiser.ClearView();
                ConfiguratorButtonExclusiveGroup.Instance.ClearGroup();
            }
            
            // If no available preset matches the name, currentPreset keeps the previous preset and
            // that one is rebuilt.
            foreach (ConfiguratorPreset preset in availablePresets)
            {
                if (preset.presetName == newPresetName)
                {
                    currentPreset = preset;
                    break;
                }
            }

            // Mandatory buttons start pressed and go into the grid but not into the exclusive
            // group.
            foreach (ConfiguratorComponentNames.Names component in currentPreset.mandatoryComponents)
            {
                ConfiguratorButton button = buttonsFactory.InstantiateNewButton(component);
                // The factory returns null for names with no matching asset button; such
                // components get no button.
                if (button != null)
                {
                    button.SetButtonLogicalState(ConfiguratorButtonLogicalState.LogicalStates.PRESSED);
                    button.AllowButtonToPropogatePressEvents(false);
                    button.configurationButtonStateHasChanged += ButtonStateChangedHandler;
                    visualiser.AddButton(ref button);
                }
            }

            // Optional buttons keep their default state and are registered with the exclusive
            // group, which subscribes its own handler.
            foreach (ConfiguratorComponentNames.Names component in currentPreset.optionalComponents)
            {
                ConfiguratorButton button = buttonsFactory.InstantiateNewButton(component);
                if (button != null)
                {
                    button.configurationButtonStateHasChanged = ButtonStateChangedHandler;
                    ConfiguratorButtonExclusiveGroup.Instance.AddButton(ref button);
                    visualiser.AddButton(ref button);
                }
            }

            // After the buttons exist, the renderer updates the shown components for the new
            // preset and the scroll view offsets are reset for the refilled grid.
            ConfiguratorRenderer renderer = ConfiguratorRenderer.Instance;
            renderer.UpdateRenderableComponents(ref currentPreset);
            visualiser.ResetScrollViewOffsets();
        }

        private void ButtonStateChangedHandler(ConfiguratorButton button)
        {
            if (usesTouchInterface)
            {
                TouchInputHandler(ref button);
            }
            
            else
            {
                MouseKeyboardInputHandler(ref button);
            }
        }

        private void MouseKeyboardInputHandler(ref ConfiguratorButton button)
        {
            // Hover in shows the description and highlights the component, hover out hides and
            // unhighlights it, and pressed or normal toggles the component's presence and rechecks
            // substitutes.
            if (button.GetButtonLogicalState() == ConfiguratorButtonLogicalState.LogicalStates.HOVERED_IN)
            {
                ConfiguratorDescriptionController descriptionController =
                    ConfiguratorDescriptionController.Instance;
                descriptionController.ShowDescriptionOfAComponent(button.GetButtonRelatedComponent());

                ConfiguratorRenderer renderer = ConfiguratorRenderer.Instance;
                renderer.HighlightComponent(true, button.GetButtonRelatedComponent());
                return;
            }

            if (button.GetButtonLogicalState() == ConfiguratorButtonLogicalState.LogicalStates.HOVERED_OUT)
            {
                ConfiguratorDescriptionController descriptionController =
                    ConfiguratorDescriptionController.Instance;
                descriptionController.HideCurrentDescription();

                ConfiguratorRenderer renderer = ConfiguratorRenderer.Instance;
                renderer.HighlightComponent(false, button.GetButtonRelatedComponent());
                return;
            }

            if (button.GetButtonLogicalState() == ConfiguratorButtonLogicalState.LogicalStates.PRESSED ||
                button.GetButtonLogicalState() == ConfiguratorButtonLogicalState.LogicalStates.NORMAL)
            {
                ConfiguratorRenderer renderer = ConfiguratorRenderer.Instance;
                renderer.SwitchComponentPresense(button.GetButtonRelatedComponent());
                renderer.CheckComponentSubstitutes();
                return;
            }
        }

        private void TouchInputHandler(ref ConfiguratorButton button)
        {
            // Example: touch A then B: A's hover is removed and B is tracked; touching B again
            // clears the tracking. The mouse handler runs afterwards in every case.
            if (lastActivatedButton != null)
            {
                if (button != lastActivatedButton)
                {
                    ConfiguratorLogicButton lastLogicButton = lastActivatedButton.GetComponent<ConfiguratorLogicButton>();

                    if (lastLogicButton != null)
                    {
                        lastLogicButton.RemoveHover();
                    }
                    
                    lastActivatedButton = button;
                }
                else
                {
                    lastActivatedButton = null;
                }
            }

            else
            {
                lastActivatedButton = button;
            }

            MouseKeyboardInputHandler(ref button);
        }
    }
}
