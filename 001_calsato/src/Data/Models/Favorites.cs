/*
 * Table of favorite parks with one row per park id, which is its primary key.
 */
using SQLite;
using Newtonsoft.Json;
using SQLiteNetExtensions.Attributes;

namespace calsato.Data.Models
{
  [Table("favorites")]
  public class Favorites
  {
    private string park;

    [PrimaryKey]
    [Column("park")]
    [JsonProperty(PropertyName = "park")]
    public string Park { get { return park; } set { park = value; } }
  }
}
