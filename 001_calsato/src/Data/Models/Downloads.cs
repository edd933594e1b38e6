/*
 * Row for the "downloads" table, linked to a park by an indexed foreign key, plus in-memory fields
 * for display and progress. Properties marked both Ignore and JsonIgnore are neither stored nor
 * serialized, so they reset to defaults each time a row is loaded from the table or JSON. The
 * status constants give the values Status is meant to hold.
 */
using SQLite;
using SQLiteNetExtensions.Attributes;
using Newtonsoft.Json;
using Flurl.Http;

namespace calsato.Data.Models
{
  [Table("downloads")]
  public class Downloads
  {
    /// <summary>
    /// Status holds 0 on a freshly loaded object, which matches none of these constants until code
    /// assigns one.
    /// </summary>
    public static readonly int STATUS_NOT_DOWNLOADED = 1;
    public static readonly int STATUS_DOWNLOADED     = 2;
    public static readonly int STATUS_DOWNLOADING    = 3;
    public static readonly int STATUS_WEB_ONLY       = 4;
    private string url;
    private string file;
    private string key;
    private string title;
    private string filename;
    private string type;
    private string checksum;
    private string park;
    private string shortTitle;
    private string message;
    private int    status;
    private bool   isLast;

    [Column("url")]
    [JsonProperty(PropertyName = "url")]
    public string Url { get { return url; } set { url = value; } }

    [Column("file")]
    [JsonProperty(PropertyName = "file")]
    public string File { get { return file; } set { file = value; } }

    [Column("title")]
    [JsonProperty(PropertyName = "title")]
    public string Title { get { return title; } set { title = value; } }

    [Column("filename")]
    [JsonProperty(PropertyName = "filename")]
    public string Filename { get { return filename; } set { filename = value; } }

    [Column("type")]
    [JsonProperty(PropertyName = "type")]
    public string Type { get { return type; } set { type = value; } }

    [Column("checksum")]
    [JsonProperty(PropertyName = "checksum")]
    public string Checksum { get { return checksum; } set { checksum = value; } }

    /// <summary>
    /// Indexed speeds lookups of all downloads for one park; ForeignKey records the link to Parks
    /// for SQLiteNetExtensions.
    /// </summary>
    [Column("park")]
    [JsonProperty(PropertyName = "park")]
    [ForeignKey(typeof(Parks))]
    [Indexed]
    public string Park { get { return park; } set { park = value; } }

    /// <summary>
    /// The four properties below exist only in memory and are lost when the row is saved and read
    /// back.
    /// </summary>
    [Ignore]
    [JsonIgnore]
    public string ShortTitle { get { return shortTitle; } set { shortTitle = value; } }

    [Ignore]
    [JsonIgnore]
    public string Message { get { return message; } set { message = value; } }

    [Ignore]
    [JsonIgnore]
    public int Status { get { return status; } set { status = value; } }

    [Ignore]
    [JsonIgnore]
    public bool IsLast { get { return isLast; } set { isLast = value; } }

    /// <summary>
    /// Local-only: DownloadsUtil.ON_DEVICE once the file is stored on the device.
    /// </summary>
    [Column("on_device")]
    [JsonIgnore]
    public string IsOnDevice { get; set; }

  }
}
