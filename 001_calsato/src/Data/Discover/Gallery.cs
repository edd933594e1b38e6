namespace calsato.Data.Discover
{
    /// <summary>
    /// An image the Discover pages show of a park: the park's id, the embedded image's name and
    /// its caption.
    /// </summary>
    public class Gallery
    {
        public string ParkCode { get; set; }

        public string ImgEmbed { get; set; }

        public string Caption { get; set; }
    }
}
