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
        /// Setters are public and getters private, so these values are written from XAML or code
        /// and read only through platform code.
        /// </summary>
        public float Radius { set; private get; }
        public Color Color { set; private get; }
        public float DistanceX { set; private get; }
        public float DistanceY { set; private get; }
    }
}
