/*
 * Describes one unit's name, address, phone, Facebook value and coordinates, mapped to the SQLite
 * units table and to JSON. Street is the only property whose JSON key ("address") differs from its
 * column name; the others use matching names.
 */
using SQLite;
using SQLiteNetExtensions.Attributes;
using Newtonsoft.Json;

namespace calsato.Data.Models
{
    [Table("units")]
    public class Units
    {
        private string _name, _street, _city, _zip, _phone, _facebook, _park;
        private double? _latitude, _longitude;

        [Column("name"), JsonProperty("name")]
        public string Name { get => _name; set => _name = value; }

        [Column("street"), JsonProperty("address")]
        public string Street { get => _street; set => _street = value; }

        [Column("city"), JsonProperty("city")]
        public string City { get => _city; set => _city = value; }

        [Column("zip"), JsonProperty("zip")]
        public string Zip { get => _zip; set => _zip = value; }

        [Column("phone"), JsonProperty("phone")]
        public string Phone { get => _phone; set => _phone = value; }

        [Column("facebook"), JsonProperty("facebook")]
        public string Facebook { get => _facebook; set => _facebook = value; }

        /// <summary>
        /// Latitude and longitude are nullable, so a unit without coordinates keeps null instead of
        /// 0.
        /// </summary>
        [Column("latitude"), JsonProperty("latitude")]
        public double? Latitude { get => _latitude; set => _latitude = value; }

        [Column("longitude"), JsonProperty("longitude")]
        public double? Longitude { get => _longitude; set => _longitude = value; }

        /// <summary>
        /// ForeignKey from SQLiteNetExtensions ties this string to the Parks type, so it holds the
        /// key of that unit's park.
        /// </summary>
        [ForeignKey(typeof(Parks)), Column("park"), JsonProperty("park")]
        public string Park { get => _park; set => _park = value; }
    }
}
