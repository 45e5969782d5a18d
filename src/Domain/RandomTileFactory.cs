/*
 * Produces tiles by picking a random image file from a folder and scaling it to a fixed tile size.
 * The constructor lists the folder's files once. Each call then loads one file at random,
 * stretches it into a new bitmap of the tile size with bicubic filtering and returns that bitmap,
 * which the caller then owns.
 */
using System;
using ImageTiler.Domain.Model;
using System.Drawing;
using System.Drawing.Drawing2D;
using Size = ImageTiler.Domain.Model.Size;

namespace ImageTiler.Domain
{
    public class RandomTileFactory : ITileFactory
    {
        private readonly string[] _tiles;
        private readonly Size _tileSize;
        private static Random _random;

        public RandomTileFactory(Size tileSize, string tileLocation)
        {
            _tileSize = tileSize;
            _tiles = System.IO.Directory.GetFiles(tileLocation);
            _random = new Random();
        }

        public Bitmap GetRandomTile()
        {
            Bitmap bitmap = new Bitmap(_tileSize.Width, _tileSize.Height);

            using (Bitmap tile = new Bitmap(_tiles[_random.Next(_tiles.Length)]))
            using (var graphics = Graphics.FromImage(bitmap))
            {
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.DrawImage(tile, 0, 0, _tileSize.Width, _tileSize.Height);
            }

            return bitmap;
        }
    }
}
