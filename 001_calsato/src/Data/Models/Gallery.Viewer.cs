using Newtonsoft.Json;
using SQLite;
using Xamarin.Forms;

namespace calsato.Data.Models
{
  /// <summary>
  /// What the image gallery and the image viewer keep with an image; none of it is stored.
  /// </summary>
  public partial class Gallery
  {
    /// <summary>
    /// The image's number in the gallery, from "1"; the viewer shows "ImageCount of N".
    /// </summary>
    [Ignore]
    [JsonIgnore]
    public string ImageCount { get; set; }

    /// <summary>
    /// The number of images the gallery was built from.
    /// </summary>
    [Ignore]
    [JsonIgnore]
    public string TotalCount { get; set; }

    [Ignore]
    [JsonIgnore]
    public string Thumbnail { get; set; }

    /// <summary>
    /// The image the viewer shows while this one loads; none when null.
    /// </summary>
    [Ignore]
    [JsonIgnore]
    public ImageSource LoadingPlaceholderSource { get; set; }

    /// <summary>
    /// A video on Facebook, which the gallery cannot show.
    /// </summary>
    [Ignore]
    [JsonIgnore]
    public bool IsFacebookVideo => Type == TYPE_VIDEO && Url != null && Url.Contains("facebook.");
  }
}
