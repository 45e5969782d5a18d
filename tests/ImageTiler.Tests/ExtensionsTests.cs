/*
 * Checks that the SaveToJpg extension writes a file that reads back in JPEG format, using a 20 by
 * 10 bitmap saved under a random temp name.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Xunit;

namespace ImageTiler.Tests
{
    public class ExtensionsTests
    {
        [Fact]
        public void SaveToJpgWritesJpeg()
        {
            var file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

            new Bitmap(20, 10).SaveToJpg(file, 80);

            using (var result = Image.FromFile(file))
            {
                Assert.Equal(ImageFormat.Jpeg, result.RawFormat);
            }
        }
    }
}
