/*
 * Declares thirty-three sqlite-net table models whose only column is an auto-numbered integer key,
 * so a row in any of these tables holds nothing but its number.
 */
using SQLite;

namespace calsato.Data.AppModels
{
    /// <summary>
    /// Tables the app creates at start that nothing reads or writes yet: a key each.
    /// </summary>
    public class Program
    {
        /// <summary>
        /// sqlite-net fills Id on insert: an object inserted with Id 0 into an empty Program table
        /// comes back with Id 1, and the next one with 2.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
    }

    public class PassportProgram
    {
        /// <summary>
        /// With no other column, PassportProgram rows carry no data, so two inserts differ only in
        /// the ids they are given.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
    }

    public class CounterPoint
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
    }

    public class SaFacility
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
    }

    public class SendAmerica
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
    }

    public class Stamp
    {
        /// <summary>
        /// The key is declared with SQLite AUTOINCREMENT, so a deleted id is not handed out again:
        /// after ids 1 to 3 and deleting 3, the next Stamp gets 4.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
    }

    public class PassportStampSubmission
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
    }

    public class PassportStampOtherSubmission
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
    }

    public class PassportStampManifest
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
    }

    public class GamificationCategory
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
    }

    public class SocialMediaCampaignSubmission
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
    }

    public class Campaign
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
    }

    public class Award
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
    }

    public class PhotoOpportunity
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
    }

    public class WebTile
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
    }

    public class ExploreSection
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
    }

    /// <summary>
    /// None of these classes has a Table attribute, so each table takes its class name, and
    /// renaming a class makes sqlite-net use a differently named table.
    /// </summary>
    public class SaveBookmark
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
    }

    public class SaveFolder
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
    }

    public class ParkUnitContact
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
    }

    public class ParkOperatingHours
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
    }

    public class AmenityPark
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
    }

    public class AmenityCategory
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
    }

    public class PassportCounterPoint
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
    }

    public class TWIOICounterPointLink
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
    }

    public class SendAFeeMultiplier
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
    }

    /// <summary>
    /// A property added to one of these classes becomes a new column of the existing table the next
    /// time CreateTable runs for it; sqlite-net adds missing columns but does not drop any.
    /// </summary>
    public class EntranceFee
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
    }

    public class RateDescription
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
    }

    public class FacilityRate
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
    }

    public class FacilityReservation
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
    }

    public class FacilityRateEffectiveDate
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
    }

    public class FacilityLink
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
    }

    public class TourType
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
    }

    public class Tour
    {
        /// <summary>
        /// Insert leaves this key out of its statement and then sets it from the new row id, so a
        /// Tour given Id 9 before Insert still ends up with the next free id.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
    }
}
