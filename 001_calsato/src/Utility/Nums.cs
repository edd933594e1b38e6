/*
 * Holds shared layout sizes and timeout values as static members. Several are picked per platform
 * from Device.RuntimePlatform once, when the class is first used. AdHeight and ButtonHeight are
 * properties, so they are evaluated on each read.
 */
using Xamarin.Forms;

namespace calsato.Utility
{
    public static partial class Nums
    {
        // Row heights
        public static GridLength TopInfoLine = new GridLength(20);
        /// <summary>
        /// BarHeight and BarHeightDbl carry the same 40; change both together.
        /// </summary>
        public static GridLength BarHeight = new GridLength(40);
        public static double BarHeightDbl = 40;
        public static double TimeoutInSeconds = 10;
        /// <summary>
        /// The three timeouts give short, normal and long values of 5, 10 and 15.
        /// </summary>
        public static double TimeoutShortInSeconds = 5;
        public static double TimeoutLongInSeconds = 15;
        public static GridLength GeneralBarHeight = new GridLength(30);
        public static GridLength VerBarHeight = new GridLength(60);
        public static double VerBarHeightDbl = 60;
        public static int VerDetailRowHeightInt = 60;
        public static GridLength GeneralRowHeight = new GridLength(50);
        /// <summary>
        /// Fixed at type initialization: 20 on iOS and 25 on every other platform.
        /// </summary>
        public static GridLength RowHeight = new GridLength(Device.RuntimePlatform == Device.iOS ? 20 : 25);
        public static GridLength RowSmallHeight = new GridLength(15);

        public static GridLength LabelColumnWidth = Device.RuntimePlatform == Device.iOS ? new GridLength(160) : new GridLength(175);
        /// <summary>
        /// The toggle column is 30 wide on iOS and 50 elsewhere.
        /// </summary>
        public static GridLength ColumnWidthToggle = Device.RuntimePlatform == Device.iOS ? new GridLength(30) : new GridLength(50);

        public static GridLength RowHeightFilterHeader = new GridLength(20);
        public static GridLength RowHeightFilter = new GridLength(Device.RuntimePlatform == Device.iOS ? 20 : 30);

        public static GridLength RowSeparatorHeight = new GridLength(15);
        public static GridLength RowSeparatorHeightSmall = new GridLength(5);

        public static GridLength ImageRowHeight = new GridLength(150);
        /// <summary>
        /// Both branches give 20, so the height is the same on every platform.
        /// </summary>
        public static GridLength TextRowHeight = new GridLength(Device.RuntimePlatform == Device.iOS ? 20 : 20);

        public static GridLength MyParksImageRowHeight = new GridLength(200);
        public static GridLength MyParksTextRowHeight = new GridLength(Device.RuntimePlatform == Device.iOS ? 20 : 20);

        public static double ButtonSize = Device.RuntimePlatform == Device.iOS ? 40 : 40;
        public static double GridButtonSize = Device.RuntimePlatform == Device.iOS ? 60 : 60;
        public static double MapIconSize = Device.RuntimePlatform == Device.iOS ? 30 : 30;
        public static double TabBarHeightiOS = 16;
        public static double TabBarHeightAndroid = 16;
        /// <summary>
        /// Gives 0 when ads are not supported, so a layout that adds it reserves no space.
        /// </summary>
        public static double AdHeight { get => App.IsAdSupported() ? Constants.ADHEIGHT : 0; }
        
        public static double GridNavButtonWidth = 20;
        public static double NavButtonWidth = 40;
        public static double NavButtonHeight = 15;
        /// <summary>
        /// Picks the thick height on iOS and the thin one on every other platform, read anew on
        /// each access.
        /// </summary>
        public static GridLength ButtonHeight { get => Device.RuntimePlatform == Device.iOS ? Nums.ButtonHeightThick : Nums.ButtonHeightThin; }

        /// <summary>
        /// The cell heights are ints, unlike most sizes here, with separate values per platform.
        /// </summary>
        public static int ParkCellHeightIOS = 75;
        public static int ParkCellHeightAndroid = 90;
        public static int MsgCellHeightIOS = 150;
        public static int MsgCellHeightAndroid = 160;

        public static double MenuIconSize = Device.RuntimePlatform == Device.iOS ? 35 : 30;

        public static double ListIconSize = 25;
        public static double ListCol1WidthRequest = 50;
    }
}
