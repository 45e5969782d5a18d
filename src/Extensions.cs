/*
 * Helpers for the tiler: saving a bitmap as JPEG with an explicit quality setting, and testing an
 * integer for oddness.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using System.Linq;

namespace ImageTiler
{
    public static class Extensions
    {
        public static void SaveToJpg(this Bitmap bmp, string fileName, long quality)
        {
            var qualityParam = new EncoderParameter(Encoder.Quality, quality);

            var encoderParams = new EncoderParameters(1);
            encoderParams.Param[0] = qualityParam;

            var jpgEncoder = ImageCodecInfo.GetImageDecoders().FirstOrDefault(codec => codec.FormatID == ImageFormat.Jpeg.Guid);
            bmp.Save(fileName, jpgEncoder, encoderParams);
        }

        public static bool IsOdd(this int number)
        {
            // Testing for != 0 rather than == 1 counts negatives too: -3 % 2 is -1, which is odd.
            return (number % 2 != 0);
        }
    }
}
