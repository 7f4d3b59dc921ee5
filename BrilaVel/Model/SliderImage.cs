/*
 * Slider image model that builds a display URL sized to a width and parses its app link from JSON.
 */
using BrilaVel.Library;
using WelbeTra.Dto.Common;
using Newtonsoft.Json;
using System;

namespace BrilaVel.Model
{
    public class SliderImage
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string ImageAddress { get; set; }
        public string UrlImage { get; set; }
        public double? ImgWidthReq { get; set; }

        /// <summary>
        /// Uses the requested width, or else the screen width in physical pixels; any exception
        /// while reading it yields 0, which gives a "?w=0" URL.
        /// </summary>
        private double GetImageWidth()
        {
            try
            {
              return ImgWidthReq??AppUtility.WidthPixel;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// An explicit UrlImage wins; otherwise the image address with a width query is built,
        /// e.g. "https://…/1.jpg?w=1080".
        /// </summary>
        public string Url => UrlImage ?? ($"{ImageAddress}?w={GetImageWidth()}") ?? "";
        public string AppLinkJson { get; set; }

        /// <summary>
        /// Deserialized afresh on each access; blank or unparsable JSON gives an empty AppLink
        /// rather than null or an exception.
        /// </summary>
        public AppLink AppLink
        {
            get
            {
                try
                {
                    return string.IsNullOrWhiteSpace(
                       AppLinkJson) ? new AppLink() : JsonConvert.DeserializeObject<AppLink>(AppLinkJson);
                }
                catch (Exception)
                {
                    return new AppLink();
                }
            }
        }
        
    }
}
