using System.Collections.Generic;

namespace calsato.Data.API
{
    /// <summary>
    /// A park's images as the parks web API answers them (GeneralRS.GetParkImages).
    /// </summary>
    public class GetParkImagesResponseModel
    {
        /// <summary>
        /// The park's id.
        /// </summary>
        public string ParkCode { get; set; }

        public List<ParkImage> Data { get; set; } = new List<ParkImage>();
    }

    /// <summary>
    /// One image: its caption, its address and the address of its large thumbnail.
    /// </summary>
    public class ParkImage
    {
        public string Description { get; set; }

        public string URLImage { get; set; }

        public string Thumbnails_Large { get; set; }
    }
}
