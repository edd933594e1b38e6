using Xamarin.Forms;
using System;

namespace calsato.Controls
{
    public class ZoomImage : Image
    {
		/// <summary>
		/// Tap and pinch both stay inside this range.
		/// </summary>
		readonly double minimumZoom = 1;
		readonly double maximumZoom = 4;

		public ZoomImage () 
		{
			var tapGestureRecognizer = new TapGestureRecognizer();
			tapGestureRecognizer.Tapped += OnTapped;
			GestureRecognizers.Add(tapGestureRecognizer);

			var panGesture = new PanGestureRecognizer();
			panGesture.PanUpdated += OnPanUpdated;
			GestureRecognizers.Add(panGesture);

			var pinchGesture = new PinchGestureRecognizer();
			pinchGesture.PinchUpdated += OnPinchUpdated;
			GestureRecognizers.Add(pinchGesture);
		}

		void OnTapped(object sender, EventArgs e)
		{
			// A tap toggles zoom: any zoom resets to 1 and recentres, and natural size jumps
			// straight to 4.
			if (Scale > minimumZoom)
			{
				// Return to original posisition by resetting position and scale
				TranslationX=TranslationY=0;
				Scale=minimumZoom;
			}
			else
			{
				// Enlarge the picture
				Scale = maximumZoom;
			}
		}

		double xOffset = 0;
		double yOffset = 0;
		void OnPanUpdated(object sender, PanUpdatedEventArgs e)
		{
			switch (e.StatusType)
			{
			// Clamped to the (Scale − 1) × size overhang, split by the anchor, so at scale 1 panning
			// has no effect. Example: width 200 at scale 3 allows plus or minus 200 about a centred
			// anchor, and −400 to 0 about the top-left one a pinch sets.
			case GestureStatus.Running:
				// Translate and ensure we don't pan beyond the wrapped user interface element bounds.
				TranslationX = Math.Max((1 - Scale) * this.Width * (1 - AnchorX), Math.Min((Scale - 1) * this.Width * AnchorX, xOffset + e.TotalX));
				TranslationY = Math.Max((1 - Scale) * this.Height * (1 - AnchorY), Math.Min((Scale - 1) * this.Height * AnchorY, yOffset + e.TotalY));
				break;
			// The offset is stored on completion so the next pan continues from here instead of
			// snapping back.
			case GestureStatus.Completed:
				// Store the translation delta's of the wrapped user interface element.
				xOffset = TranslationX;
				yOffset = TranslationY;
				break;
			}
		}

		double currentScale   = 1;
		/// <summary>
		/// The scale when the pinch began; Running adds the pinch delta to this value.
		/// </summary>
		double pinchStartScale = 1;

		void OnPinchUpdated(object sender, PinchGestureUpdatedEventArgs e)
		{
			switch (e.Status)
			{
			// The anchor moves to the top-left corner. The translation below compensates, so the
			// zoom follows the pinch point.
			case GestureStatus.Started:
				// Store the current scale factor applied to the wrapped user interface element,
				// and zero the components for the center point of the translate transform.
				pinchStartScale = Scale;
				currentScale = Scale;
				AnchorX = 0;
				AnchorY = 0;
				break;
			case GestureStatus.Running:
				// Calculate the scale factor to be applied.
				currentScale = pinchStartScale + (e.Scale - 1);
                // Apply clamping
				currentScale = Math.Max(minimumZoom, Math.Min(maximumZoom, currentScale));

				// Apply scale factor
				Scale = currentScale;
                
                // Calculate scaled width and height
                double scaledWidth = Width * Scale;
                double scaledHeight = Height * Scale;

                // Calculate delta round anchor coordinates
                double deltaWidth = scaledWidth / Width;
                // Both deltas equal Scale, so the origin below is ScaleOrigin × Scale × size, with
                // ScaleOrigin as a 0 to 1 fraction.
                double deltaHeight = scaledHeight / Height;

                // Calculate scalepoint
                double scaledOriginX = (e.ScaleOrigin.X * deltaWidth) * Width;
                // Example: width 100, scale 2, origin 0.5 give 100, so targetX is xOffset − 50.
                double scaledOriginY = (e.ScaleOrigin.Y * deltaHeight) * Height;

                // Calculate and clamp translated origin
                double targetX = xOffset - (scaledOriginX - (Width / 2));
                double targetY = yOffset - (scaledOriginY - (Height / 2));

                // Adjust X and Y to scale
                double maxX = (scaledWidth - Width) / 2;
                // About the top-left anchor the image covers the view for −(Scale − 1) × Width to
                // 0; width 100 at scale 4 gives −300 to 0. xOffset is shared with panning, so a
                // later pan starts here.
                xOffset = Math.Max(-2 * maxX, Math.Min(0, targetX));

                double maxY = (scaledHeight - Height) / 2;
                yOffset = Math.Max(-2 * maxY, Math.Min(0, targetY));

                // Apply translation
                TranslationX = xOffset;
                TranslationY = yOffset;
                break;
			}
		}
	}
}
