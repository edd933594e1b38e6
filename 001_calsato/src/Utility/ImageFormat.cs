/*
 * Lower-case format names numbered from 0, so unknown is 5 and default(ImageFormat) is bmp.
 */
namespace calsato.Utility
{
    public enum ImageFormat
    {
        bmp,
        jpeg,
        gif,
        tiff,
        png,
        unknown
    }
}
