using Xamarin.Forms;
using System;

namespace calsato.Controls
{
    public class ZoomContainer : ContentView
    {
        public ZoomContainer () 
		{
			var pinchGesture = new PinchGestureRecognizer();
			pinchGesture.PinchUpdated += OnPinchUpdated;
			GestureRecognizers.Add(pinchGesture);
		}

        double currentScale = 1;
		double xOffset = 0;
		double yOffset = 0;
		void OnPinchUpdated (object sender, PinchGestureUpdatedEventArgs e)
		{
			// Started snapshots offsets and scale, so each Running update is measured from the
			// gesture start rather than from the previous update.
			if (e.Status == GestureStatus.Started) {
				// Store the current scale factor and translation applied to the wrapped user interface element.
				xOffset = Content.TranslationX;
				yOffset = Content.TranslationY;
				currentScale = Content.Scale;
			} else if (e.Status == GestureStatus.Running) {
				// Calculate the scale factor to be applied.
				double scale = currentScale + (e.Scale - 1) * currentScale;
				// Never below natural size. Example: start scale 2 and e.Scale 1.1 give
				// 2 + 0.1 × 2 = 2.2.
				scale = Math.Max (1, scale);
				Content.Scale = scale;
                // A centred anchor makes the growth split evenly across both sides, which the
                // extraX and extraY limits assume.
                Content.AnchorX = 0.5;
                Content.AnchorY = 0.5;
				// Update the translation components if the zoomed-in view is larger than the original, unzoomed user interface element.
				double extraX = (Content.Width * (scale - 1)) / 2;
				double extraY = (Content.Height * (scale - 1)) / 2;
				// extraX is the overhang on each side; width 300 at scale 2 gives 150. The offset at
				// the gesture start is kept, within plus or minus extraX.
				if (xOffset > 0) {
					Content.TranslationX = Math.Min (xOffset, extraX);
					// Ensure translation with the extreme edge of the wrapped user interface element.
					Content.TranslationX = Math.Max (Content.TranslationX, -extraX);
				} else {
					Content.TranslationX = Math.Max (xOffset, -extraX);
					// Ensure translation with the extreme edge of the wrapped user interface element.
					Content.TranslationX = Math.Min (Content.TranslationX, extraX);
				}
				if (yOffset > 0) {
					Content.TranslationY = Math.Min (yOffset, extraY);
					// Ensure translation with the extreme edge of the wrapped user interface element.
					Content.TranslationY = Math.Max (Content.TranslationY, -extraY);
				} else {
					Content.TranslationY = Math.Max (yOffset, -extraY);
					// Ensure translation with the extreme edge of the wrapped user interface element.
					Content.TranslationY = Math.Min (Content.TranslationY, extraY);
				}
			}
		}
    }
}
