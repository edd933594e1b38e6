/*
 * Media item for a park (virtual tour, image or video) stored in the "gallery" table keyed by its
 * URL and mapped to JSON. Location is local-only, kept in the table but never read from or written
 * to JSON.
 */
using SQLite;
using Newtonsoft.Json;
using SQLiteNetExtensions.Attributes;
using System;
using calsato.Converters;

namespace calsato.Data.Models
{
  [Table("gallery")]
  public partial class Gallery : IEquatable<Gallery>
  {
    /// <summary>
    /// Type is compared against these strings; they are plain static fields, not readonly.
    /// </summary>
    public static string TYPE_VTOUR = "vtour";
    public static string TYPE_IMAGE = "image";
    public static string TYPE_VIDEO = "video";
    private string park;
    private string url;
    private string type;
    private string title;
    private string description;
    private string location;

    /// <summary>
    /// The URL is the primary key, so two items with the same URL, even for different parks, cannot
    /// both be stored.
    /// </summary>
    [PrimaryKey]
    [Column("url")]
    [JsonProperty(PropertyName = "url")]
    public string Url { get { return url; } set { url = value; } }

    [Column("type")]
    [JsonProperty(PropertyName = "type")]
    public string Type { get { return type; } set { type = value; } }

    [Column("title")]
    [JsonProperty(PropertyName = "title")]
    public string Title { get { return title; } set { title = value; } }

    [Column("description")]
    [JsonProperty(PropertyName = "description")]
    public string Description { get { return description; } set { description = value; } }

    /// <summary>
    /// Indexed so all items for one park can be fetched quickly.
    /// </summary>
    [Column("park")]
    [JsonProperty(PropertyName = "park")]
    [ForeignKey(typeof(Parks))]
    [Indexed]
    public string Park { get { return park; } set { park = value; } }

    /// <summary>
    /// JSON never fills this, so an item decoded from JSON has a null Location until code sets it.
    /// </summary>
    [Column("location")]
    [JsonIgnore]
    public string Location { get { return location; } set { location = value; } }

  }
}
