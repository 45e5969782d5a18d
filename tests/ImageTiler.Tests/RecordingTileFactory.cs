using System.Collections.Generic;
using System.Drawing;
using ImageTiler.Domain;

namespace ImageTiler.Tests
{
    /// <summary>
    /// Hands on the tiles of another factory and keeps them, so a test can see what became of them.
    /// </summary>
    public class RecordingTileFactory : ITileFactory
    {
        private readonly ITileFactory _inner;

        public RecordingTileFactory(ITileFactory inner)
        {
            _inner = inner;
        }

        public List<Bitmap> Tiles { get; } = new List<Bitmap>();

        public Bitmap GetRandomTile()
        {
            var tile = _inner.GetRandomTile();
            Tiles.Add(tile);
            return tile;
        }
    }
}
