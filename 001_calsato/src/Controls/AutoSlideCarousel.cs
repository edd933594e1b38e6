using System;
using System.Linq;
using Xamarin.Forms;

namespace calsato.Controls
{
    /// <summary>
    /// A carousel that moves on to its next item every UpdateInterval milliseconds, after the
    /// last back to the first; 0 stops it. Setting the interval starts it again.
    /// </summary>
    public class AutoSlideCarousel : CarouselView
    {
        public static readonly BindableProperty UpdateIntervalProperty =
            BindableProperty.Create(nameof(UpdateInterval), typeof(int), typeof(AutoSlideCarousel), 0,
                propertyChanged: (bindable, oldValue, newValue) => ((AutoSlideCarousel)bindable).Restart());

        /// <summary>
        /// Counts the starts, so the timer of an earlier start stops.
        /// </summary>
        private int starts;

        public int UpdateInterval
        {
            get { return (int)GetValue(UpdateIntervalProperty); }
            set { SetValue(UpdateIntervalProperty, value); }
        }

        private void Restart()
        {
            var start = ++starts;
            if (UpdateInterval <= 0) return;
            Device.StartTimer(TimeSpan.FromMilliseconds(UpdateInterval), () =>
            {
                if (start != starts) return false;
                var count = ItemsSource?.Cast<object>().Count() ?? 0;
                if (count > 1) Position = (Position + 1) % count;
                return true;
            });
        }
    }
}
