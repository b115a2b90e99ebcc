/*
 * Each frame, while ballonets renders, swaps the sur renderer for sur_extra and shows this object
 * at scale one; once ballonets stops rendering it swaps back and hides this object with zero
 * scale.
 */
using UnityEngine;

// Обрабочик взаимодействия с кнопкой компоновки мягкого шин ШР

public class SURcontroller : MonoBehaviour
{
    public Renderer sur;
    public Renderer sur_extra;
    public Renderer ballonets;

    void Start()
    {
        gameObject.transform.localScale = Vector3.zero;
    }

    void Update()
    {
        if (ballonets.renderer.enabled && sur.renderer.enabled)
        {
            gameObject.transform.localScale = Vector3.one;
            sur.renderer.enabled = false;
            sur_extra.renderer.enabled = true;
        }

        if (!ballonets.renderer.enabled && sur_extra.renderer.enabled)
        {
            sur.renderer.enabled = true;
            sur_extra.renderer.enabled = false;
            gameObject.transform.localScale = Vector3.zero;
        }
    }
}
