/*
 * Lets XAML take a localized string by key, either positionally or through the Key property, since
 * ConstructorArgument maps the constructor's key argument to Key. ProvideValue calls
 * Localizer.Translate once when the markup is loaded.
 */
using System;
using System.Windows.Markup;
using AdapterDiagnostics;

namespace NetShift.Localization
{
    // Markup-расширение для XAML: подтягивает перевод по ключу.
    [MarkupExtensionReturnType(typeof(string))]
    public sealed class TranslateExtension : MarkupExtension
    {
        public TranslateExtension()
        {
        }

        public TranslateExtension(string key)
        {
            Key = key;
        }

        [ConstructorArgument("key")]
        public string Key
        {
            get;
            set;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return Localizer.Translate(Key);
        }
    }
}
