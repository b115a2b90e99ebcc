using UnityEngine;

/* Обработчик событий вкладки "Компоновки"
 * 
 * Изменяемые параметры:
 * performancePlateFader - компонент, отвечающий за появление окна вариантов компоновок
 * PerfomanceButton - кнопка, отвечающая за появление окна вариантов компоновок
 * presetMenuController - компонент, управляющий появлением окна выбора уже скомпонованных компоновок ВО
 * 
 */

public class PerfomancesController : MonoBehaviour 
{
    public Drarinia.PanelFader performancePlateFader;
    public Galvotor.ImageButton PerfomanceButton;
    public Drarinia.ConfiguratorSelectionContoller presetMenuController;

    /// <summary>
    /// The handler is bound only while this object is enabled, so a disabled tab ignores button
    /// events and holds no reference through the static event.
    /// </summary>
    private void OnEnable()
    {
        Galvotor.ImageButton.imageStateHasChanged += HandleImageButtonNewState;
    }

    private void OnDisable()
    {
        Galvotor.ImageButton.imageStateHasChanged -= HandleImageButtonNewState;
    }

    private void HandleImageButtonNewState(Galvotor.ImageButton sender)
    {
        // The button event is static and fires for every ImageButton, so only this tab's own
        // button is handled.
        if (sender != PerfomanceButton)
        {
            return;
        }

        bool panelIsVisible = performancePlateFader.IsFadedIn();
        performancePlateFader.Fade(!panelIsVisible);

        // The preset menu is hidden only when the layouts panel is about to appear, so the two
        // panels are not shown together.
        if (!panelIsVisible)
        {
            presetMenuController.HidePanel();
        }
    }

    /// <summary>
    /// Lets other code close the panel and reset the button to IDLE, so the button's look matches
    /// the hidden panel.
    /// </summary>
    public void ExplicitlyHideDialog()
    {
        bool panelIsVisible = performancePlateFader.IsFadedIn();

        if (panelIsVisible)
        {
            performancePlateFader.Fade(false);
            PerfomanceButton.SetButtonState(Galvotor.ImageButton.ButtonState.IDLE);
        }
    }

}
