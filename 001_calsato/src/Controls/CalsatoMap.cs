using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using System.Linq;

namespace calsato.Controls
{
    public class CalsatoMap : Map
    {
        public CalsatoMap()
        {
        }

        public CalsatoMap(MapSpan mapSpan) : base(mapSpan)
        {
        }


        public List<CalsatoPin> CalsatoPins
        {
            set
            {
                // Every set replaces all pins. If the list is null it throws after the old pins
                // are already cleared.
                Pins.Clear();
                // Each CalsatoPin is cast to Pin, so that conversion must be defined for the cast
                // to succeed.
                foreach (var pin in value.Select(p => (Pin)p))
                {
                    Pins.Add(pin);
                }
            }
        }
    }
}
