/*
 * Holds the settings for one tiling run: the tile source folder, the grid and tile sizes, the gap,
 * the odd-row shift ratio, the background colour, the final width and the output file.
 */
using System.Drawing;

namespace ImageTiler.Domain.Model
{
    public class Configuration
    {
        public string TilesLocation { get; set; }

        public string OutputFilename { get; set; }

        public Size TileMatrixSize { get; set; }

        public Size TileSize { get; set; }

        public int GapSize { get; set; }

        public double StaggeredRatio { get; set; }

        public Color BackgroundColor { get; set; }

        public int TextureWidth { get; set; }
    }
}
