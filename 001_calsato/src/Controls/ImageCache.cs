using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using calsato.Utility;
using Xamarin.Forms;

namespace calsato.Controls
{
    /// <summary>
    /// Holds the image the viewer shows: Write fetches it from its address, Read gives it back as
    /// a stream. Its binding context is the shown image (a one-item list).
    /// </summary>
    public class ImageCache : ContentView
    {
        private byte[] image = new byte[0];

        public async Task Write(string url)
        {
            try
            {
                using (var http = new HttpClient())
                {
                    image = await http.GetByteArrayAsync(url);
                }
            }
            catch (HttpRequestException e)
            {
                // the image shown before stays
                Logger.Error(nameof(ImageCache), "Write({0}): {1}", url, e.Message);
            }
        }

        public Stream Read()
        {
            return new MemoryStream(image);
        }
    }
}
