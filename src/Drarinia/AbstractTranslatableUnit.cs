using UnityEngine;

namespace Drarinia
{
    // Шаблонный класс, отвечающий за замену текстур в зависимости
    // от языка интерфейса

    public class AbstractTranslatableUnit : MonoBehaviour
    {
        void Start()
        {
            // Subscribes before reading the current language, so a change coming just after start
            // is not missed. OnDestroy removes the handler.
            TranslationController.languageHasChangedDelegate += UpdateTextures;

            TranslationController translator = TranslationController.Instance;
            // Without a TranslationController the textures keep their defaults until the first
            // language change is raised.
            if (translator != null)
            {
                TranslationController.Languages currentLanguage = translator.GetCurrentLanguage();
                UpdateTextures(currentLanguage);
            }
        }

        void OnDestroy()
        {
            TranslationController.languageHasChangedDelegate -= UpdateTextures;
        }

        /// <summary>
        /// Empty by default. Subclasses override it to swap textures for newLang.
        /// </summary>
        protected virtual void UpdateTextures(TranslationController.Languages newLang)
        {
            
        }
    }
}
