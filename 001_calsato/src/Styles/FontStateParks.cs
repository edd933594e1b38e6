/*
 * Holds named string constants, each one character from the Unicode Private Use Area (U+E000 to
 * U+E01B). That area has no standard glyphs, so what a constant shows depends on the font of the
 * control that displays it. Being const, each value is copied into every place that uses it when
 * that code is compiled.
 */
namespace calsato.Styles
{
    static class FontStateParks
    {
        public const string UniE004 = "\uE004";
        public const string UniE005 = "\uE005";
        public const string UniE006 = "\uE006";
        public const string UniE007 = "\uE007";
        public const string UniE008 = "\uE008";
        public const string UniE009 = "\uE009";
        public const string UniE00A = "\uE00A";
        public const string UniE00B = "\uE00B";
        public const string UniE00C = "\uE00C";
        public const string UniE00D = "\uE00D";
        public const string UniE00E = "\uE00E";
        public const string UniE00F = "\uE00F";
        public const string UniE010 = "\uE010";
        public const string UniE011 = "\uE011";
        public const string UniE012 = "\uE012";
        public const string UniE013 = "\uE013";
        public const string UniE014 = "\uE014";
        public const string UniE015 = "\uE015";
        public const string UniE016 = "\uE016";
        public const string UniE017 = "\uE017";
        public const string UniE018 = "\uE018";
        public const string UniE019 = "\uE019";
        public const string UniE01A = "\uE01A";
        /// <summary>
        /// Declaration order does not matter for constants, so this group placed after E01A
        /// resolves the same as any other.
        /// </summary>
        public const string UniE000 = "\uE000";
        public const string UniE001 = "\uE001";
        public const string UniE002 = "\uE002";
        public const string UniE003 = "\uE003";
        public const string UniE01B = "\uE01B";
    }
}
