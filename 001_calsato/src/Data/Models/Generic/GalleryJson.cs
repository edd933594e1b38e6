/*
 * Splits gallery entries from JSON into three lists under the capitalized keys "VTour", "Image"
 * and "Video"; a key missing from the JSON leaves its list null.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace calsato.Data.Models.Generic
{
    public class GalleryJson
    {
        private List<Gallery> _vTours,
                              _images,
                              _videos;

        [JsonProperty("VTour")]
        public List<Gallery> VTours { get => _vTours; set => _vTours = value; }

        [JsonProperty("Image")]
        public List<Gallery> Images { get => _images; set => _images = value; }

        [JsonProperty("Video")]
        public List<Gallery> Videos { get => _videos; set => _videos = value; }
    }
}
