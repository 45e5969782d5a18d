/*
 * Runs TilingProcessor end to end on two generated tile images in a fresh temporary folder.
 * Console output is captured to check the logged row messages. The test then checks the output
 * image's size and a few of its pixels, and confirms that every tile handed out was disposed.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using ImageTiler.Domain;
using ImageTiler.Domain.Model;
using Xunit;
using Size = ImageTiler.Domain.Model.Size;

namespace ImageTiler.Tests
{
    public class TilingProcessorTests
    {
        [Fact]
        public void TileLaysOutStaggeredRowsAndLogsEachRow()
        {
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            // Two blue images of different sizes, named by their width, give the tile folder
            // something to pick from.
            foreach (var tile in new[] { new Bitmap(40, 40), new Bitmap(60, 30) })
            {
                using (var graphics = Graphics.FromImage(tile))
                {
                    graphics.Clear(Color.Blue);
                }
                tile.Save(Path.Combine(folder, tile.Width + ".png"), ImageFormat.Png);
            }
            var output = Path.Combine(folder, "out.png");
            var config = new Configuration
            {
                TilesLocation = folder,
                OutputFilename = output,
                TileMatrixSize = new Size(3, 2),
                TileSize = new Size(100, 50),
                GapSize = 10,
                StaggeredRatio = 0.5,
                BackgroundColor = Color.Red,
                TextureWidth = 190
            };
            // Standard output is swapped for a StringWriter so that what ConsoleLogger prints can
            // be read back after tiling.
            var console = new StringWriter();
            var original = Console.Out;
            Console.SetOut(console);

            // The recording wrapper keeps each tile the processor receives, so the tiles can be
            // inspected after Tile returns.
            var tiles = new RecordingTileFactory(new RandomTileFactory(config.TileSize, folder));

            new TilingProcessor(config, tiles, new ConsoleLogger()).Tile();

            Console.SetOut(original);
            // Splitting on newlines and dropping empty entries leaves one entry per logged line,
            // so exactly "Row 1" then "Row 2" must have been written.
            Assert.Equal(new[] { "Row 1", "Row 2" }, console.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
            using (var result = new Bitmap(output))
            {
                // The width 190 is the configured TextureWidth.
                Assert.Equal(new System.Drawing.Size(190, 60), result.Size);
                // Red at (5,57) and (20,42) but not at (30,42) shows where the background stays
                // bare and where a tile covers it.
                Assert.Equal(Color.Red.ToArgb(), result.GetPixel(5, 57).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), result.GetPixel(20, 42).ToArgb());
                Assert.NotEqual(Color.Red.ToArgb(), result.GetPixel(30, 42).ToArgb());
            }
            // Each drawn tile is released: a disposed bitmap throws on reading its size.
            Assert.Equal(6, tiles.Tiles.Count);
            // Six tiles were requested, matching the 3 by 2 tile matrix.
            Assert.All(tiles.Tiles, tile => Assert.Throws<ArgumentException>(() => tile.Width));
        }
    }
}
