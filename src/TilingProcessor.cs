/*
 * Builds a staggered mosaic of random tiles and writes it to disk. Tile sizes the canvas and fills
 * it with the background colour. It then draws tiles row by row, shifting odd rows right, and
 * finally scales the result to the configured width and saves it. Tiles come from the injected
 * factory, and progress goes to the logger as one message per row.
 */
using System;
using ImageTiler.Domain;
using ImageTiler.Domain.Model;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text.RegularExpressions;

namespace ImageTiler
{
    public class TilingProcessor
    {
        private readonly Configuration _config;
        private readonly ITileFactory _tileFactory;
        private readonly ILogger _logger;

        public TilingProcessor(Configuration config, ITileFactory tileFactory, ILogger logger)
        {
            _config = config;
            _tileFactory = tileFactory;
            _logger = logger;
        }

        public void Tile()
        {
            var outputImageSize = CalculateResultImageSize(_config.TileMatrixSize, _config.TileSize, 
                                                           _config.GapSize, _config.StaggeredRatio);

            Bitmap bitmap = CreateBitmap(outputImageSize, _config.BackgroundColor);

            using (var graphics = Graphics.FromImage(bitmap))
            {
                for (int y = 0; y < _config.TileMatrixSize.Height; y++)
                {
                    _logger.Log($"Row {y + 1}");

                    // Zero-based odd rows shift right by the tile width times the ratio, rounded
                    // up: width 100 and ratio 0.5 give 50.
                    int staggeredOffset = 0;
                    if (y.IsOdd())
                    {
                        staggeredOffset = Convert.ToInt32(Math.Ceiling(_config.TileSize.Width * _config.StaggeredRatio));
                    }


                    for (int x = 0; x < _config.TileMatrixSize.Width; x++)
                    {
                        // Each step is one tile plus one gap: with width 100 and gap 10, tile 2 of
                        // an odd row starts at 2*110+50 = 270.
                        Point pos = new Point(x * (_config.TileSize.Width + _config.GapSize) + staggeredOffset, y * (_config.TileSize.Height + _config.GapSize));

                        // The factory returns a new bitmap on every call, so each one is disposed
                        // once drawn.
                        using (var tile = _tileFactory.GetRandomTile())
                        {
                            graphics.DrawImage(tile, pos);
                        }
                    }
                }
            }

            // The full-size canvas is disposed only after the scaled copy has been made and saved.
            using (bitmap)
            using (var texture = Resize(bitmap, _config.TextureWidth))
            {
                // A .jpg or .jpeg name is saved as JPEG through SaveToJpg; any other with the format
                // GDI+ picks from the call.
                if (Regex.IsMatch(_config.OutputFilename, @"\.jpe?g$", RegexOptions.IgnoreCase))
                {
                    texture.SaveToJpg(_config.OutputFilename, 100);
                }
                else
                {
                    texture.Save(_config.OutputFilename);
                }
            }
        }

        /// <summary>
        /// The width is the tiles plus a gap after each, plus the odd-row shift, rounded up: 3
        /// tiles of 100 with gap 10 and ratio 0.5 give 300+30+50 = 380. The height is the row count
        /// times tile height plus gap, so 2 rows of 80 with gap 10 give 180.
        /// </summary>
        private Domain.Model.Size CalculateResultImageSize(Domain.Model.Size tileCount, Domain.Model.Size tileSize, int gapSize, double staggeredRatio)
        {
            var width = Math.Ceiling(tileSize.Width * tileCount.Width + 
                                    (gapSize * tileCount.Width) + 
                                    (tileSize.Width * staggeredRatio));
            int height = ((tileSize.Height + gapSize) * tileCount.Height);
            return new Domain.Model.Size(Convert.ToInt32(width), height);
        }

        private Bitmap CreateBitmap(Domain.Model.Size size, Color backgroundColor)
        {
            // A full-size bitmap cleared to the background colour.
            Bitmap bitmap = new Bitmap(size.Width, size.Height);
            using (var graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(backgroundColor);
            }
            return bitmap;
        }

        /// <summary>
        /// The new height uses integer arithmetic and is truncated, so 380 by 180 scaled to width
        /// 190 becomes 190 by 90.
        /// </summary>
        private Bitmap Resize(Image image, int width)
        {
            // The height keeps the image's proportions.
            Bitmap bitmap = new Bitmap(width, image.Height * width / image.Width);

            using (var graphics = Graphics.FromImage(bitmap))
            {
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.DrawImage(image, 0, 0, bitmap.Width, bitmap.Height);
            }

            return bitmap;
        }
    }
}
