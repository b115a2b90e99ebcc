/*
 * Tracks the optional configurator buttons of the current preset and, under the
 * KEEP_ONE_BUTTON_ACTIVE policy, resets the previously activated button to NORMAL whenever a
 * different button reports a state change. Buttons join through AddButton, which subscribes
 * CheckButtonForExclusionPolicy to their change event, and the preset controller calls ClearGroup
 * before a new preset is built. Start must run before AddButton or ClearGroup, since it creates
 * the list and sets the shared static instance.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Drarinia
{
    // Данный скрипт отвечает за поведение группы кнопок компонентов.
    // В зависимости от политики группы активность
    // нажатий на кнопки компонентов может зависеть от последней нажатой кнопки

    public class ConfiguratorButtonExclusiveGroup : MonoBehaviour
    {
        public List<ConfiguratorButton> defaultButtons;

        public enum GroupPolicy { KEEP_ONE_BUTTON_ACTIVE, KEEP_ALL_BUTTONS_ACTIVE };

        public GroupPolicy policy = GroupPolicy.KEEP_ALL_BUTTONS_ACTIVE;
        private List<ConfiguratorButton> buttonsGroup;
        /// <summary>
        /// Button that changed state last under the one-active policy, or null when none is tracked
        /// or the tracked one changed again.
        /// </summary>
        private ConfiguratorButton lastActivatedButton;

        private static ConfiguratorButtonExclusiveGroup instance;

        public void Start()
        {
            buttonsGroup = new List<ConfiguratorButton>();
            lastActivatedButton = null;
            instance = this;
        }

        public static ConfiguratorButtonExclusiveGroup Instance
        {
            get
            {
                return instance;
            }
        }

        public void CheckButtonForExclusionPolicy(ConfiguratorButton button)
        {
            if (policy == GroupPolicy.KEEP_ALL_BUTTONS_ACTIVE)
            {
                return;
            }

            else if (policy == GroupPolicy.KEEP_ONE_BUTTON_ACTIVE)
            {
                // Example: A changes, then B: A is set back to NORMAL and B becomes tracked; B
                // changing again clears the tracking without resetting B.
                if (lastActivatedButton != null)
                {
                    if (button != lastActivatedButton)
                    {
                        lastActivatedButton.SetButtonLogicalState(ConfiguratorButtonLogicalState.LogicalStates.NORMAL);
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
            }
        }

        public void ClearGroup()
        {
            buttonsGroup.Clear();
        }

        public void AddButton(ref ConfiguratorButton button)
        {
            print("added");
            buttonsGroup.Add(button);
            button.configurationButtonStateHasChanged += CheckButtonForExclusionPolicy;
        }
    }
}
