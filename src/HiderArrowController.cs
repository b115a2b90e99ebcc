/*
 * Toggles the description's PositionFader when the arrow is pressed, and every frame turns the
 * arrow by 180 degrees while the description is faded in and back to 0 otherwise.
 */
using UnityEngine;

// Обработчик нажатий на кнопку-стрелку, отвечающую за скрытие пояснительных текстов
// в настройках
public class HiderArrowController : MonoBehaviour 
{
    public GameObject Description;
    private Drarinia.PositionFader Fader;
	
    void Start () 
    {
        // Description must carry a PositionFader; Start caches it for OnPress and Update.
        Fader = Description.GetComponent<Drarinia.PositionFader>();
    }
	
    void OnPress(bool isPressed)
    {
        if (isPressed)
        {
            if (Fader.IsFadedIn())
            {
                Fader.Fade(false);
            }

            if (!Fader.IsFadedIn())
            {
                Fader.Fade(true);
            }
        }
    }

    void Update()
    {
        if (Fader.IsFadedIn())
        {
            this.transform.localRotation = Quaternion.Euler(0.0f, 0.0f, 180.0f);
        }

        if (!Fader.IsFadedIn())
        {
            this.transform.localRotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
        }
    }
}
