using UnityEngine;
using System.Collections;

// Данный класс осуществляет обработку событий нажатий на кнопки активности компонентов
// в НЕ touch-интерфейсе. Таким образом интерактивные состояния могут фейдиться
// в соответствии со значением состояния нажатия заментки на кнопку взаимодействия.

/* Изменяемые параметры:
 * fadeInTime - время плавного проявления (фейда) текстуры в секундах
 * fadeOutTime - время плавного затенения (фейда) текстуры в секундах
 * fadeInValue - альфа-канал полностью проявленной текстуры
 * fadeOutValue - альфа-канал полностью затемненной текстуры
 */

public class TextureFader : MonoBehaviour
{
    public float fadeOutValue;
    public float fadeInTime = 1.0f;
    public float fadeOutTime = 1.0f;
    public float fadeInValue = 1.0f;

    // Вызов функции FadeIn приводит к запуску корутины, ответственной за фейды
    // в соответствии с состоянием нажатия (активности) компонента.
    // Посылка true приводит к запуску корутины проявления (фейда)
    // Посылка false - приводит к запуску корутины затенения (фейда)
    public void FadeIn(bool doesFadeIn)
    {
        if (doesFadeIn)
        {
            StartCoroutine(PerformFadeIn());
        }

        else
        {
            StartCoroutine(PerformFadeOut());
        }
    }
    
    // Определяет состояние проявленности текстуры (альфа-канал текущей текстуры == fadeInValue)
    public bool IsVisible()
    {
        UITexture thisTexture = GetComponent<UITexture>();

        // An exact float comparison: visible only once a fade-in has finished and set the alpha to
        // exactly fadeInValue.
        return thisTexture.color.a == fadeInValue;
    }

    // Корутина проявления
    private IEnumerator PerformFadeIn()
    {
        float initTime = Time.time;
        UITexture thisTexture = GetComponent<UITexture>();
        Color initialColor = thisTexture.color;
        float factor = 0.0f;

        // factor is the elapsed share of fadeInTime. With fadeInTime 1 and a frame 0.5 s in,
        // factor is 0.5. The loop ends once it reaches 1.
        while (factor < 1.0f)
        {
            factor *= fadeInValue;
            initialColor.a = factor;
            thisTexture.color = initialColor;

            yield return null;

            factor = (Time.time - initTime) / fadeInTime;
        }

        // The last frame may stop short of the target, so the final alpha is set directly to
        // fadeInValue.
        initialColor.a = fadeInValue;
        thisTexture.color = initialColor;
    }

    // Корутина затемнения
    private IEnumerator PerformFadeOut()
    {
        float initTime = Time.time;
        UITexture thisTexture = GetComponent<UITexture>();
        Color initialColor = thisTexture.color;
        float initAlpha = initialColor.a;
        float targetAlpha = fadeOutValue;
        // The fade starts from the current alpha, not from fadeInValue. For example alpha 0.8 and
        // fadeOutValue 0.2 give a delta of 0.6.
        float deltaAlpha = initAlpha - targetAlpha;
        float factor = 0.0f;

        while (factor < 1.0f)
        {
            factor *= deltaAlpha;
            initialColor.a = initAlpha - factor;
            thisTexture.color = initialColor;

            yield return null;

            factor = (Time.time - initTime) / fadeOutTime;
        }

        // The alpha is set to fadeOutValue exactly, so a later fade starts from a known value.
        initialColor.a = fadeOutValue;
        thisTexture.color = initialColor;
    }
}
