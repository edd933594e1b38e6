/*
 * Subclasses Flurl's DefaultHttpClientFactory and adds nothing, so it behaves as its base.
 */
using Flurl.Http.Configuration;
using System.Net.Http;
using Xamarin.Essentials;

namespace calsato.Utility
{
    public class LANLEBEXHttpClientFactory : DefaultHttpClientFactory
    {
        public LANLEBEXHttpClientFactory() : base()
        {
        }
    }
}
