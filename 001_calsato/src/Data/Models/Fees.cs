/*
 * Row for the "fees" table describing one fee line for a park, filled from JSON and stored as-is.
 * The table declares no primary key, and the park link is a foreign key without an index.
 */
using SQLite;
using Newtonsoft.Json;
using System;
using SQLiteNetExtensions.Attributes;

namespace calsato.Data.Models
{
  [Table("fees")]
  public class Fees 
  {
    private string type;
    private string label;
    private string titleOverride;
    private string amount;
    private string suffix;
    private string notes;
    private string grouping;
    private string park;

    /// <summary>
    /// The column is "type" but the JSON key is "title", so incoming "title" values land here and
    /// are stored as type.
    /// </summary>
    [Column("type")]
    [JsonProperty(PropertyName = "title")]
    public string Type { get { return type; } set { type = value; } }

    [Column("label")]
    [JsonProperty(PropertyName = "label")]
    public string Label { get { return label; } set { label = value; } }

    /// <summary>
    /// Unlike most keys here, the JSON key uses snake_case ("title_override").
    /// </summary>
    [Column("title_override")]
    [JsonProperty(PropertyName = "title_override")]
    public string TitleOverride { get { return titleOverride; } set { titleOverride = value; } }

    /// <summary>
    /// Amount is text, not a number, so any currency sign or formatting from the JSON is kept
    /// verbatim and sums need parsing first.
    /// </summary>
    [Column("amount")]
    [JsonProperty(PropertyName = "amount")]
    public string Amount { get { return amount; } set { amount = value; } }

    [Column("suffix")]
    [JsonProperty(PropertyName = "suffix")]
    public string Suffix { get { return suffix; } set { suffix = value; } }

    [Column("notes")]
    [JsonProperty(PropertyName = "notes")]
    public string Notes { get { return notes; } set { notes = value; } }

    [Column("grouping")]
    [JsonProperty(PropertyName = "grouping")]
    public string Grouping { get { return grouping; } set { grouping = value; } }

    /// <summary>
    /// Not marked Indexed, unlike Park in Downloads and Gallery, so filtering fees by park scans
    /// the table.
    /// </summary>
    [Column("park")]
    [JsonProperty(PropertyName = "park")]
    [ForeignKey(typeof(Parks))]
    public string Park { get { return park; } set { park = value; } }
  }
}
