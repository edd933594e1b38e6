/*
 * Keeps a Shell tab bar's titles in the Charter-Roman font at a size worked out from
 * DisplayMetrics. The file also sends plain Shell to CalsatoShellRenderer. The first SetAppearance
 * caches the bar's default tints and one title colour. Every item's title then gets that font and
 * colour in both Normal and Selected states. ResetAppearance clears the stored appearance and
 * restores the tint, and UpdateLayout replays whichever of the two applies.
 */
using Foundation;
using System;
using System.Linq;
using calsato.iOS.Renderers;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

[assembly: ExportRenderer(typeof(Shell), typeof(CalsatoShellRenderer))]
namespace calsato.iOS.Renderers
{
    public class CalsatoTabbarAppearance : ShellTabBarAppearanceTracker
    {
        private string TAG => this.GetType().FullName;

        /// <summary>
        /// The defaults are captured on the first SetAppearance and never overwritten, so later
        /// appearances cannot change them.
        /// </summary>
        private UIColor _defaultBarTint;
        private UIColor _defaultTint;
        private UIColor _defaultUnselectedTint;

        /// <summary>
        /// The appearance last given to SetAppearance; null until the shell sends one.
        /// </summary>
        private ShellAppearance _currentAppearance;

        public override void ResetAppearance(UITabBarController controller)
        {
            // With this cleared, the next UpdateLayout resets again instead of replaying the old
            // appearance.
            _currentAppearance = null;
            var tabBar = controller.TabBar;
            if (tabBar.Items is null) return;
            tabBar.SelectedImageTintColor = this._defaultTint;
            // Before any SetAppearance this is null, so only the selected image tint is restored
            // and the titles keep their current attributes.
            if (this._defaultUnselectedTint == null)
                return;
            foreach (UITabBarItem item in tabBar.Items)
            {
                // Size = MenuFontSizeNav / 100 × MenuFontAdjustRatio × BlockSize. For example,
                // values of 40, 1.0 and 40 give 16 points.
                UITextAttributes textAttributes = new UITextAttributes()
                {
                    Font = UIFont.FromName("Charter-Roman", (nfloat)(((double)calsato.DS.DisplayMetrics.MenuFontSizeNav / 100f * calsato.DS.DisplayMetrics.MenuFontAdjustRatio) * calsato.DS.DisplayMetrics.BlockSize)),
                    TextColor = _defaultUnselectedTint
                };
                item.SetTitleTextAttributes(textAttributes, UIControlState.Normal);
                // Selected gets the same colour as Normal, so only the image tint marks the
                // selected tab.
                item.SetTitleTextAttributes(textAttributes, UIControlState.Selected);
            }
        }

        public override void SetAppearance(UITabBarController controller, ShellAppearance appearance)
        {
            _currentAppearance = appearance;
            UITabBar tabBar = controller.TabBar;
            if (this._defaultBarTint == null)
                this._defaultBarTint = tabBar.BarTintColor;
            if (this._defaultTint == null)
                this._defaultTint = tabBar.TintColor;
            tabBar.SelectedImageTintColor = this._defaultTint;
            if (tabBar.Items is null) return;
            // The colour is chosen once: the shell's TitleColor when set, else the first item's
            // Normal text colour, else gray.
            if (this._defaultUnselectedTint == null)
                this._defaultUnselectedTint = appearance.TitleColor == Color.Default ? (tabBar.Items.FirstOrDefault()?.GetTitleTextAttributes(UIControlState.Normal)?.TextColor ?? UIColor.Gray) : appearance.TitleColor.ToUIColor();
            foreach (UITabBarItem item in tabBar.Items)
            {
                UITextAttributes textAttributes = new UITextAttributes()
                {
                    Font = UIFont.FromName("Charter-Roman", (nfloat)(((double)calsato.DS.DisplayMetrics.MenuFontSizeNav / 100f * calsato.DS.DisplayMetrics.MenuFontAdjustRatio) * calsato.DS.DisplayMetrics.BlockSize)),
                    TextColor = _defaultUnselectedTint
                };

                item.SetTitleTextAttributes(textAttributes, UIControlState.Normal);
                item.SetTitleTextAttributes(textAttributes, UIControlState.Selected);

            }
        }

        /// <summary>
        /// Uses the shell's last appearance when there is one, otherwise the cached defaults.
        /// </summary>
        public override void UpdateLayout(UITabBarController controller)
        {
            ShellAppearance shellAppearance = _currentAppearance;
            // Replaying on each layout also styles any tab items added since the last call.
            if (shellAppearance != null)
                SetAppearance(controller, shellAppearance);
            else
                ResetAppearance(controller);
        }
    }
}
