/*
 * Full-size viewer for the park gallery held in AppParts.ParkImages. The ParkImage setter shows
 * one picture, its description and an "n of total" counter. Left and right swipes move to the
 * image whose ImageCount is one higher or lower, writing it to the cache control and reading it
 * back as a stream. GenerateImages runs from the constructor and again on each width change. It
 * adds the images view and a loading label, works out a padded total, and removes the label once
 * its counter reaches the gallery size.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using calsato.Data.Models;
using calsato.Utilities;
using Xamarin.Essentials;
using Xamarin.Forms;
using calsato.Data.ViewModel;

namespace calsato.Views.Misc
{
    public partial class ParkImagePage : ContentPage
    {
        private IList<Gallery> galleries = new List<Gallery>();
        private IList<Gallery> parkImages;
        /// <summary>
        /// Starts at 0, so the first allocation with a non-zero width triggers a rebuild.
        /// </summary>
        private double lastWidth;
        /// <summary>
        /// Reset to 0 at each GenerateImages call and compared with the gallery size to detect the
        /// last image.
        /// </summary>
        private int countedImages = 0;
        /// <summary>
        /// Gallery size rounded to whole pages of 20, as worked out in GenerateImages.
        /// </summary>
        private int totalImages = 0;

        public ParkImagePage()
        {
            var vm = new ParkImagesVM();
            InitializeComponent();
            // Called before BindingContext is set; OnSizeAllocated calls it again once a width is
            // known.
            GenerateImages();
            BindingContext = vm;
        }

        protected override void OnAppearing()
        {
            AppUtils.GetDataUsage();
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            // A change in height alone does not rebuild; only a new width does.
            if (width != lastWidth)
            {
                lastWidth = width;
                imageGrid.WidthRequest = width;
                GenerateImages();
            }
            base.OnSizeAllocated(width, height);
        }

        public Gallery ParkImage
        {
            set
            {
                var item = new List<Gallery>();
                item.Add(value);
                imageLabel.Text = value.Description;
                // The counter starts at the given image's position in the gallery.
                LabelNumber.Text = value.ImageCount + " of " + AppParts.ParkImages.Count;
                // The image comes straight from the URL here; swipes instead go through the cache
                // stream.
                image.Source = ImageSource.FromUri(new Uri(item.First().Url));
                // The placeholder is taken from the first gallery item, so First throws if
                // AppParts.ParkImages is empty.
                image.LoadingPlaceholder = AppParts.ParkImages.First().LoadingPlaceholderSource;
                cache.BindingContext = item;
                // The ring is cleared as soon as the source is set, not when the download
                // finishes.
                AppUtils.AppActions.ProgressRing = false;
            }
        }

        public string ImageCount
        {
            set
            {
                if (parkImages != null)
                {
                    foreach (Gallery img in parkImages)
                    {
                        img.ImageCount = value;
                    }
                }
            }
        }

        public string ParkId
        {
            set
            {
                if (parkImages != null)
                {
                    foreach (Gallery img in parkImages)
                    {
                        img.Park = value;
                    }
                }
            }
        }

        private void Back()
        {
            // Go back to previous page
            Navigation.PopModalAsync();
        }

        // Display the Park's images in the UI
        private async void GenerateImages()
        {
            AppUtils.AppActions.ProgressRing = true;
            var label = new Label
            {
                Text = "Loading Image Gallery",
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HorizontalTextAlignment = TextAlignment.Center
            };
            // Both views are added on every call, so a rebuild adds another images view and
            // another loading label.
            imagesContainer.Children.Add(images);
            imagesContainer.Children.Add(label);

            // The language comes from the gallery_images_lang preference, or "english" when it is
            // unset.
            Dictionary<string, string> paramList = new Dictionary<string, string>
            {
                {"imageLimit", ""},
                {"spotlightLimit", ""},
                {"parks+other", ""},
                {
                    "language", Preferences.Get("gallery_images_lang", null) != null
                        ? Preferences.Get("gallery_images_lang", null).ToString()
                        : "english"
                }
            };

            // The total is padded up to whole pages of 20. For example, 12 images give 12, 45 give
            // remainder 15 and total 60, and 40 (already a multiple) also give 60, a full extra
            // page.
            int remainder = 0, imgPerPage = 20;
            galleries = AppParts.ParkImages;

            int numImages = galleries.Count;
            if (numImages < imgPerPage)
            {
                totalImages = numImages;
            }
            else
            {
                if (numImages % imgPerPage == 0)
                {
                    totalImages = numImages + imgPerPage;
                }
                else
                {
                    remainder = imgPerPage - (numImages % imgPerPage);
                    totalImages = numImages + remainder;
                }
            }
            // The loading label and progress ring are cleared when the counter reaches the last
            // image. The counter starts again at each rebuild, which adds its own label.
            countedImages = 0;
            // ToList walks a snapshot of the gallery, and the counter equals numImages only on the
            // last item. With an empty gallery it never matches, so the label and the ring stay.
            galleries.ToList().ForEach(image =>
            {
                countedImages++;

                if (numImages == countedImages)
                {
                    imagesContainer.Children.Remove(label);
                    AppUtils.AppActions.ProgressRing = false;
                }
            });
        }

        private async void OnSwiped(object sender, SwipedEventArgs e)
        {
            // The counter label is added to the container on the first swipe if it is not already
            // there.
            if (!imagesContainer.Children.Contains(LabelNumber)) imagesContainer.Children.Add(LabelNumber);
            AppUtils.AppActions.ProgressRing = true;

            // e.Parameter is expected to be the Gallery now shown; ImageCount must parse as an
            // integer for Convert.ToInt32 below.
            var currentImage = e.Parameter as Gallery;
            var currentImageCount = currentImage.ImageCount;

            // ImageCount is compared as a string, so a match needs the plain decimal form with no
            // padding. SingleOrDefault throws if two images share a count and gives null at either
            // end of the gallery, where the shown image stays.
            var prevImage = AppParts.ParkImages.SingleOrDefault(p => p.ImageCount == (Convert.ToInt32(currentImage.ImageCount) - 1).ToString());
            var nextImage = AppParts.ParkImages.SingleOrDefault(p => p.ImageCount == (Convert.ToInt32(currentImage.ImageCount) + 1).ToString());
            // Only the neighbour in the swipe direction is required, so swiping left on the last
            // image or right on the first stops here.
            if ((e.Direction == SwipeDirection.Left ? nextImage : prevImage) == null)
            {
                AppUtils.AppActions.ProgressRing = false;
                return;
            }

            // Left moves forward and right moves back. For example, swiping left from "3" with 10
            // images shows ImageCount "4" and "4 of 10". The "1" and "2" cases give the same text
            // as the default branches.
            switch (e.Direction)
            {
                case SwipeDirection.Left:
                    switch (currentImageCount)
                    {
                        case "1":
                            cache.BindingContext= new List<Gallery> { nextImage };
                            LabelNumber.Text = "2 of " + AppParts.ParkImages.Count;
                            break;
                        default:
                            cache.BindingContext= new List<Gallery> { nextImage };
                            LabelNumber.Text = String.Format("{0} of {1}", Convert.ToInt32(currentImageCount) + 1, AppParts.ParkImages.Count);
                            break;
                    }
                    break;
                case SwipeDirection.Right:
                    switch (currentImageCount)
                    {
                        case "2":
                            cache.BindingContext = new List<Gallery> { prevImage };
                            LabelNumber.Text = String.Format("{0} of {1}", 1, AppParts.ParkImages.Count);
                            break;
                        default:
                            cache.BindingContext = new List<Gallery> { prevImage };
                            LabelNumber.Text = String.Format("{0} of {1}", Convert.ToInt32(currentImageCount) - 1, AppParts.ParkImages.Count);
                            break;
                    }
                    break;
            }
            // The image swiped to, which the switch above made the cache's binding context.
            imageLabel.Text = ((List<Gallery>)cache.BindingContext)[0].Description;
            // The image is written to the cache before the stream factory is set, because
            // FromStream calls cache.Read whenever the image loads its stream.
            await cache.Write(((List<Gallery>)cache.BindingContext)[0].Url);
            image.Source = ImageSource.FromStream(() => cache.Read());
            // Cleared only on this path and on the missing-neighbour return above.
            AppUtils.AppActions.ProgressRing = false;
        }
    }
}
