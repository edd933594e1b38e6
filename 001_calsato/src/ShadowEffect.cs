using Xamarin.Forms;

namespace calsato
{
    /// <summary>
    /// The string passed to base must match the platform effect's resolution group and export name,
    /// or the effect is not applied.
    /// </summary>
    public class ShadowEffect : RoutingEffect
    {
        public ShadowEffect() : base("calsato.ShadowEffect")
        {
        }

        /// <summary>
        /// Written from XAML or code; the public getters let the platform effect read them.
        /// </summary>
        public float Radius { get; set; }
        public Color Color { get; set; }
        public float DistanceX { get; set; }
        public float DistanceY { get; set; }
    }
}
