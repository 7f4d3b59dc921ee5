/*
 * Supplies a template that renders each slider item as an image.
 */
using BrilaVel.Model;
using System.Net.Http.Headers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel
{
	public partial class MainPage : ContentPage
	{
		private DataTemplate CreateSliderImageTemplate()
		{
			return new DataTemplate(() =>
			{
				var image = new Image();
				// The image source follows the Url of whichever item becomes its binding context.
				image.SetBinding(Image.SourceProperty, nameof(SliderImage.Url));
				return image;
			});
		}
	}
}
