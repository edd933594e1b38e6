namespace calsato.Utility
{
    public static class Fonts
    {
        // font for nav bar title
        public static int NavBarTitleFontSize = 18; // might not use this since nav bar has fixed font size of 17. Specific to ios.
        
        /// <summary>
        /// iOS uses the family name. Android needs the font file name and the family joined by "#".
        /// </summary>
        public static string NavBarTitleFont = "Poppins-Bold";
        public static string NavBarTitleFontAndroid = "Poppins-Bold.ttf#Poppins-Bold";

        // general sizes
        public static double GeneralLblSize = 15; // changed this to 15 which is the minimum size text in xcode, - was 10.
        /// <summary>
        /// All general text sizes are in the same units as GeneralLblSize.
        /// </summary>
        public static double GeneralEntrySize = 15;
        public static double SectionTitleSize = 18;

        // custom labels for the filter pages
        public static double LblFilterHeaderSize = 15;
        public static double LblFilterSize = 15;

        // common sizes for homepage
        public static double MenuTitleSize = 18;
        public static double MenuSubTitleSize = 16;

        // common sizes for menupages
        public static double MenuSectionSize = 18;
        public static double MenuLabelSize = 14;
    }
}
