/*
 * Manages the panel of component buttons for the current preset: buttons are parented into a child
 * UIGrid and kept in a list so ClearView can detach and destroy them before the next preset is
 * built. The panel slides in and out through the PositionFader on the same object. Start must run
 * before any other call, since it finds the grid and fader and creates the list.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Drarinia
{
    // Данный класс работает с внутринним отображением компоновки на панели компонентов
    public class ConfiguratorPresetVisualiser : MonoBehaviour
    {
        UIGrid buttonsGrid;
        List<ConfiguratorButton> gridButtons;
        PositionFader buttonsPanelFader;
        private static ConfiguratorPresetVisualiser instance;

        void Start()
        {
            gridButtons = new List<ConfiguratorButton>();
            buttonsGrid = GetComponentInChildren<UIGrid>();
            buttonsPanelFader = GetComponent<PositionFader>();
            instance = this;
        }

        public static ConfiguratorPresetVisualiser Instance
        {
            get
            {
                return instance;
            }
        }

        public void ShowPanel(bool FadePanelIn)
        {
            buttonsPanelFader.Fade(FadePanelIn);
        }

        public void ClearView()
        {
            // Children are detached from the grid first, then the tracked buttons are destroyed
            // and the list emptied.
            List<Transform> children = buttonsGrid.GetChildList();
            foreach (Transform child in children)
            {
                buttonsGrid.RemoveChild(child);
            }

            foreach (ConfiguratorButton button in gridButtons)
            {
                NGUITools.Destroy(button.gameObject);
            }

            gridButtons.Clear();
        }

        public void AddButton(ref ConfiguratorButton button)
        {
            gridButtons.Add(button);

            
            Transform gridTransform = buttonsGrid.transform;
            button.transform.parent = gridTransform;
            button.transform.localPosition = Vector3.zero;
            button.transform.localScale = Vector3.one;
            // Reposition lays out the grid again after each added child.
            buttonsGrid.Reposition();
        }

        public void ResetScrollViewOffsets()
        {
            ResetScrollViewSize resetter = GetComponent<ResetScrollViewSize>();
            resetter.ResetScrollViewOffsets();
        }
    }
}
