using System.Linq;
using calsato.Data.Models;
using calsato.Data.Utility;
using calsato.Data.API;

namespace calsato.Data.RS
{
	public partial class GeneralRS
	{
		/// <summary>
		/// The park's images read by the last GetParkImages.
		/// </summary>
		public GetParkImagesResponseModel ParkGalleryResult { get; private set; }

		/// <summary>
		/// The park's images as the web API sent them with the park (kept in the gallery table by
		/// the parks refresh and DataService.GetParkDetails) into ParkGalleryResult; true once read.
		/// </summary>
		public bool GetParkImages(Parks park)
		{
			var images = DBHelper.GetParkImages(park.Id).Result;
			ParkGalleryResult = new GetParkImagesResponseModel
			{
				ParkCode = park.Id,
				Data = images.Select(i => new ParkImage { Description = i.Description, URLImage = i.Url, Thumbnails_Large = i.Url }).ToList()
			};
			return true;
		}
	}
}
