// Stand-in for the Translatable library: translation classes hold their English texts as defaults; a translation
// factory fills their text properties from a translation source (a gettext PO file).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Translatable
{
    public class TranslationFactory : ITranslationFactory
    {
        private ITranslationSource _translationSource;

        public TranslationFactory(ITranslationSource translationSource = null)
        {
            _translationSource = translationSource;
        }

        public event EventHandler TranslationChanged;

        /// <summary>
        /// Takes the texts from now on from the given source (null: the English texts) and raises TranslationChanged.
        /// </summary>
        public void UpdateTranslationSource(ITranslationSource translationSource)
        {
            _translationSource = translationSource;
            TranslationChanged?.Invoke(this, EventArgs.Empty);
        }

        public T CreateTranslation<T>() where T : ITranslatable, new()
        {
            return Translate(new T());
        }

        public T UpdateOrCreateTranslation<T>(T translation) where T : ITranslatable, new()
        {
            // A fresh object starts from the English texts again, so that texts the new source lacks are English.
            return translation == null ? CreateTranslation<T>() : Translate((T)Activator.CreateInstance(translation.GetType()));
        }

        /// <summary>
        /// Replaces each settable string property (of any visibility, in the class and its base classes) whose English
        /// text the source translates. A property overridden in a subclass is translated once, from its override.
        /// </summary>
        private T Translate<T>(T translation)
        {
            if (_translationSource == null)
                return translation;

            var translated = new HashSet<string>();
            for (var type = translation.GetType(); type != null && type != typeof(object); type = type.BaseType)
            {
                foreach (var property in type.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var setter = property.GetSetMethod(true);
                    if (property.PropertyType != typeof(string) || setter == null || !translated.Add(property.Name))
                        continue;

                    var text = (string)property.GetValue(translation);
                    if (string.IsNullOrEmpty(text))
                        continue;

                    var translatedText = _translationSource.GetTranslation(property.GetCustomAttribute<ContextAttribute>()?.Context, text);
                    if (!string.IsNullOrEmpty(translatedText))
                        setter.Invoke(translation, new object[] { translatedText });
                }
            }

            return translation;
        }
    }
}
