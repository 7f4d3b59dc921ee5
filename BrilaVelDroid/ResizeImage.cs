/*
 * Decodes, scales and encodes on a worker thread through Task.Run and returns the JPEG bytes at
 * quality 90. Each Skia object is disposed once its bytes are copied out.
 */
using System;
using System.Threading.Tasks;
using BrilaVel.Interface;
using SkiaSharp;

namespace BrilaVel.Droid
{
    /// <summary>
    /// Fits a picture within the asked size, keeping its proportions, and encodes it as JPEG.
    /// </summary>
    public class ResizeImage : IResizeImage
    {
        Task<byte[]> IResizeImage.ResizeImage(byte[] imageData, float width, float height)
        {
            return Task.Run(() =>
            {
                using (var original = SKBitmap.Decode(imageData))
                {
                    // Example: an image of 1600×1200 with a requested size of 800×800 gives min(1,
                    // min(0.5, 0.667)) = 0.5, so the result is 800×600. The outer min with 1 means
                    // smaller images are never enlarged.
                    var ratio = Math.Min(1f, Math.Min(width / original.Width, height / original.Height));
                    // Max(1, …) keeps a very thin image at least one pixel wide or high.
                    var info = new SKImageInfo(Math.Max(1, (int)(original.Width * ratio)), Math.Max(1, (int)(original.Height * ratio)));
                    using (var resized = original.Resize(info, new SKSamplingOptions(SKFilterMode.Linear)))
                    using (var image = SKImage.FromBitmap(resized))
                    using (var data = image.Encode(SKEncodedImageFormat.Jpeg, 90))
                    {
                        return data.ToArray();
                    }
                }
            });
        }
    }
}
