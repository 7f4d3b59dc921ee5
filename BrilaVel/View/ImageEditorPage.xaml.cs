/*
 * Lets the user optionally rotate, then square-crop, an image and hands the result back through an
 * event. The _level field drives the two buttons as a small state machine: at 0 the next button
 * starts cropping and back closes the page; at 1 next crops, saves and closes, while back leaves
 * cropping.
 */
using System;
using System.IO;
using BrilaVel.Library;
using Syncfusion.SfImageEditor.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ImageEditorPage : ContentPage
    {
        /// <summary>
        /// Stage: 0 viewing, 1 cropping, 2 saved; no switch case handles 2, so further taps do
        /// nothing.
        /// </summary>
        private int _level;

        public ImageEditorPage(Stream stream)
        {
            this.InitializeComponent();
            Editor1.Source = ImageSource.FromStream(() => stream);
        }


        private void BtnPageBack_OnClicked(object sender, EventArgs e)
        {
            switch (_level)
            {
                case 0:
                    AppUtility.PopPage(this);
                    break;
                case 1:
                    _level = 0;
                    BtnRotate.IsVisible = true;
                    Editor1.ToggleCropping();
                    break;
            }
        }

        private void ImageButton_OnClicked(object sender, EventArgs e)
        {
            switch (_level)
            {
                case 0:
                    _level = 1;
                    // Requests a 1:1 crop area; rotating is hidden until cropping ends.
                    Editor1.ToggleCropping(1f, 1f, false);
                    BtnRotate.IsVisible = false;
                    break;
                case 1:
                    _level = 2;
                    Editor1.Crop();
                    // Save raises ImageSaving, handled below, before the page pops.
                    Editor1.Save(".jpg");
                    AppUtility.PopPage(this);
                    break;
            }
        }

        public event EventHandler<Stream> EditImageCompleted;
        private void Editor1_OnImageSaving(object sender, ImageSavingEventArgs args)
        {
            EditImageCompleted?.Invoke(this, args.Stream);
            // Cancelling stops the editor's own save, since subscribers receive the stream
            // instead.
            args.Cancel = true;
        }

        private void BtnRotateImage_OnClicked(object sender, EventArgs e)
        {
            Editor1.Rotate();
            // Leaves _level unchanged.
            Editor1.ToggleCropping(1f, 1f, false);
        }
    }
}
