using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Acr.UserDialogs;
using calsato.Data.Models;
using calsato.Data.ViewModel.Base;
using Xamarin.Forms;
using calsato.Utility;

//ParkImagesVM view model for park imageswindow.
//This class manages the view model for park images.

namespace calsato.Data.ViewModel
{
    /// <summary>
    /// Loads up to ten gallery images for one park, preferring images the Discover data holds for
    /// that park over the API's own image list.
    /// </summary>
    public class ParkImagesVM : ViewModelBase
    {
        #region Fields
        /// <summary>
        /// Must be set before Init or Refresh, because GenerateImages passes it straight to the API
        /// request.
        /// </summary>
        private Parks _park;
        /// <summary>
        /// Created once in the constructor and only cleared and refilled afterwards, so a bound
        /// list keeps the same collection instance.
        /// </summary>
        private ObservableCollection<Gallery> _parkImages;
        /// <summary>
        /// Holds the most recently built image; GenerateImages reads its Count at the end to set
        /// ImageCount.
        /// </summary>
        private Gallery _parkImage;
        private string _imageCount;
        #endregion

        #region TAG
        /// <TAG>
        /// The TAG contains the class name for showing which class items are being
        /// displayed from in the logs
        /// </>
        private string TAG => typeof(ParkImagesVM).FullName;
        #endregion

        #region Public Properties
        /// <Park>
        /// Represents the park we get images for
        /// </>
        public Parks Park
        {
            set => SetProperty(ref _park, value);
        }

        /// <ParkImages>
        /// Represents all the images we are getting from API
        /// </>
        public ObservableCollection<Gallery> ParkImages
        {
            get => _parkImages;
            set => SetProperty(ref _parkImages, value);
        }

        /// <ParkImage>
        /// Represents a single image we are getting from API
        /// </>
        public Gallery ParkImage
        {
            set => SetProperty(ref _parkImage, value);
        }

        /// <ImageCount>
        /// Represents the count of each image
        /// </>
        public string ImageCount
        {
            get => _imageCount;
            set => SetProperty(ref _imageCount, value);
        }
        #endregion

        #region Commands
        /// <BackCommand>
        /// This is the command that calls Back() when clicked
        /// </>
        public ICommand BackCommand { get; }

        /// <DetailCommand>
        /// This is the command for the details of an image
        /// </>
        public ICommand DetailCommand { get; }
        #endregion

        #region Constructor
        /// <ParkImagesVM>
        /// Creates the view model for the park images window and sets all its initial
        /// properties and commands
        /// </>
        public ParkImagesVM()
        {
            // An exception here is only logged, which would leave BackCommand null and the
            // collection unset.
            try
            {
                _parkImages = new ObservableCollection<Gallery>();
                BackCommand = new Command(() => Back());
                DetailCommand = new Command<Gallery>(image => ViewModelLocator.Main.NavigateForwardToParkImage(image));
            }
            catch(Exception e)
            {
                // Log the Exception
                Logger.Error(TAG, e.Message);
            }
        } 
        #endregion

        #region Public Methods
        /// <Init>
        /// Called by the ShowDetailVM after setting the park and sets some intial properties
        /// </>
        public void Init()
        {
            Refresh();
        }

        /// <Refresh>
        /// Called to refresh the view
        /// </>
        public void Refresh()
        {
            // If GenerateImages throws past its own catch, HideLoading is skipped and the loading
            // dialog stays up.
            try
            {
                // Show progress dialog
                UserDialogs.Instance.ShowLoading(ResourceHelper.GetResourceString("dialog_loading"));

                // Get the images
                GenerateImages();

                // Hide progress dialog
                UserDialogs.Instance.HideLoading();
            }
            catch(Exception e)
            {
                // Log the Exception
                Logger.Error(TAG, e.Message);
            }
        }
        #endregion

        #region Private Methods
        /// <Back>
        /// Called when Navigation Back button on navigation stack
        /// </>
        private async void Back()
        {
            try
            {
                // Back from the gallery always returns to the park view, whatever screen opened
                // it.
                CrossHelper.Current.ViewModelObj.GoToShowPark();
            }
            catch(Exception e)
            {
                // Log the Exception
                Logger.Error(TAG, e.Message);
            }
        }

        /// <GenerateImages>
        /// This will get the images of the park and add them to the park images
        /// </>
        private void GenerateImages()
        {
            try
            {
                // Clear items before adding
                _parkImages.Clear();

                // Request the images of the park
                var result = CrossHelper.Current.ApiRestClient.GetParkImages(_park);

                // If not success then display message
                if (!result)
                {
                    // The loading dialog is hidden on the main thread before the alert, so the
                    // alert is not covered by it.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        UserDialogs.Instance.HideLoading();
                        UserDialogs.Instance.Alert(ResourceHelper.GetResourceString("no_images"),
                            ResourceHelper.GetResourceString("title_alert"),
                        ResourceHelper.GetResourceString("alert_yes"));
                    });

                }
                else
                {
                    calsato.Data.API.GetParkImagesResponseModel gallery = CrossHelper.Current.ApiRestClient.ParkGalleryResult;

                    List<Discover.Gallery> discoverList = CrossHelper.Current.Database.GetDiscoverGalleryList();

                    // One Discover entry with a matching ParkCode is enough to switch the whole
                    // gallery to Discover images.
                    bool isDiscover = discoverList.Any(image => image.ParkCode == gallery.ParkCode);

                    // Gives ImageCount a value to read when no image passes the checks; a blank
                    // Gallery leaves ImageCount with that Gallery's default Count.
                    ParkImage = new Gallery();
                    if (gallery.Data.Any())
                    {
                        if (isDiscover == false)
                        {
                            /* If discover screen didn't include images, get park's URLImages */
                            var imageCount = 1;

                            // This loop has no break, so it still visits every item after ten
                            // images are added, adding nothing more.
                            foreach (calsato.Data.API.ParkImage images in gallery.Data)
                            {
                                /* Only want 10 images per park displayed */
                                if (imageCount <= 10)
                                {                          
                                    /* Go through image URLs for park and set image properties */
                                    if (images.Description != null && images.URLImage != null && images.Thumbnails_Large != null)
                                    {                                                                    
                                        // Setting the property replaces _parkImage with a fresh
                                        // object, so each Add below stores a separate Gallery.
                                        ParkImage = new Gallery();
                                        _parkImage.Park = gallery.ParkCode;
                                        _parkImage.Description = images.Description;
                                        _parkImage.Url = images.URLImage;
                                        _parkImage.Thumbnail = images.Thumbnails_Large;
                                        _parkImage.ImageCount = imageCount.ToString();
                                        // TotalCount counts every API item, including ones skipped
                                        // for missing fields, so it can exceed the number shown.
                                        _parkImage.TotalCount = gallery.Data.Count.ToString();

                                        _parkImages.Add(_parkImage);

                                        // The counter rises only for images actually added, so the
                                        // limit is ten shown images, not ten inspected ones.
                                        imageCount++;
                                    }
                                    /* If images don't exist for park, display message */
                                    else
                                    {
                                        // An alert is raised for each item missing a field, so
                                        // several bad items give several alerts.
                                        Device.BeginInvokeOnMainThread(() =>
                                        {
                                            UserDialogs.Instance.Alert(ResourceHelper.GetResourceString("no_images"),
                                                ResourceHelper.GetResourceString("title_alert"),
                                            ResourceHelper.GetResourceString("alert_yes"));
                                        });
                                    }
                                }
                            }      
                        }
                        else
                        {
                            /* If discover screen includes images for a park, get park's images from Discover Imgembed Tag */
                            var discoverCount = 1;

                            // Only Discover entries with this park's code are used; the list is
                            // filtered again on each loop.
                            foreach (Discover.Gallery discoverImage in discoverList.FindAll(image => image.ParkCode == gallery.ParkCode))
                            {
                                /* Only want 10 images per park displayed */
                                if (discoverCount <= 10)
                                {                          
                                    /* Go through discover images for park and set image properties */
                                    if (discoverImage.ImgEmbed != null && discoverImage.Caption != null)
                                    {                                                                                                    
                                        ParkImage = new Gallery();
                                        _parkImage.Park = gallery.ParkCode;
                                        _parkImage.Description = discoverImage.Caption;
                                        _parkImage.Url = discoverImage.ImgEmbed;
                                        // The thumbnail name is the embed name with "thumbnail_"
                                        // in front, e.g. "a.jpg" becomes "thumbnail_a.jpg".
                                        _parkImage.Thumbnail = "thumbnail_" + discoverImage.ImgEmbed;
                                        _parkImage.ImageCount = discoverCount.ToString();
                                        // Counts every Discover entry for the park, so with
                                        // fifteen entries the labels read 1 to 10 of 15.
                                        _parkImage.TotalCount = discoverList.FindAll(image => image.ParkCode == gallery.ParkCode).Count.ToString();

                                        _parkImages.Add(_parkImage);
                                        
                                        discoverCount++;
                                    }
                                    /* If images don't exist for park, display message */
                                    else
                                    {
                                        Device.BeginInvokeOnMainThread(() =>
                                        {
                                            UserDialogs.Instance.Alert(ResourceHelper.GetResourceString("no_images"),
                                                ResourceHelper.GetResourceString("title_alert"),
                                            ResourceHelper.GetResourceString("alert_yes"));
                                        });
                                    }
                                }
                                else
                                {
                                    // Stops once ten Discover images are added.
                                    break;
                                }
                            }
                        }
                    }
                    /* If gallery.Data doesn't exist, display message */
                    else
                    {
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            UserDialogs.Instance.Alert(ResourceHelper.GetResourceString("no_images"),
                                ResourceHelper.GetResourceString("title_alert"),
                            ResourceHelper.GetResourceString("alert_yes"));
                        });
                    }

                    // After the loop this is the number of the last image added, e.g. "10" when
                    // ten are shown.
                    ImageCount = _parkImage.ImageCount;                 
                }
            }
            catch(Exception e)
            {
                // Log the Exception
                Logger.Error(TAG, e.Message);
            }
        } 
        #endregion
    }
}
