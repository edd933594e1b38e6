/*
 * Platform service contract with seven calls, each opening one Lanlebex social media page.
 */
namespace calsato.DS
{
    public interface IAppSupport
    {
        void OpenLanlebexFacebook();

        void OpenLanlebexTwitter();

        void OpenLanlebexTwitterEs();

        void OpenLanlebexYoutube();

        void OpenLanlebexFlickr();

        void OpenLanlebexInstagram();

        void OpenLanlebexPinterest();

    }
}
