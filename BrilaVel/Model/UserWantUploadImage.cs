/*
 * Image chosen for upload, with a new Guid per instance and a file-based image source rebuilt from
 * ImagePath on each access.
 */
using System;
using Xamarin.Forms;

namespace BrilaVel.Model
{
    public class UserWantUploadImage
    {
        public UserWantUploadImage()
        {
            this.Id=Guid.NewGuid();
        }
        public Guid Id { get; set; }
        public string ImagePath { get; set; }
        public string ImageBase64 { get; set; }
        public ImageSource Source => ImageSource.FromFile(ImagePath);
    }
}
