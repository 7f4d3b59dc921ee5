/*
 * Lets XAML put a font glyph where an ImageSource is expected. Each time the extension is
 * evaluated, its properties are copied into a new FontImageSource.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.MyExtentions
{
    /// <summary>
    /// A font glyph as an image source, e.g.
    /// {local:FontImageExtension FontFamily={StaticResource AwesomeRegular}, Glyph={x:Static local:FontAwesomeIcons.Trash}, Color=Black, Size=20}.
    /// </summary>
    [AcceptEmptyServiceProvider]
    public class FontImageExtension : IMarkupExtension<ImageSource>
    {
        public string FontFamily { get; set; }
        public string Glyph { get; set; }
        public Color Color { get; set; }
        /// <summary>
        /// Size is 30 when the XAML leaves it out.
        /// </summary>
        public double Size { get; set; } = 30;

        public ImageSource ProvideValue(IServiceProvider serviceProvider)
        {
            return new FontImageSource
            {
                FontFamily = FontFamily,
                Glyph = Glyph,
                Color = Color,
                Size = Size
            };
        }

        /// <summary>
        /// The non-generic ProvideValue is the one a XAML loader calls through IMarkupExtension. It
        /// forwards to the typed one, so both give the same source.
        /// </summary>
        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider)
        {
            return ProvideValue(serviceProvider);
        }
    }
}
