/*
 * Builds the tiling configuration from application settings, parsing numbers in the invariant
 * culture and sizes as two comma-separated integers. It then passes that configuration, a tile
 * factory for the configured folder and tile size, and a console logger to TilingProcessor, whose
 * Tile call does all the work.
 */
using System.Configuration;
using System.Drawing;
using System.Globalization;
using ImageTiler.Domain;
using Configuration = ImageTiler.Domain.Model.Configuration;
using Size = ImageTiler.Domain.Model.Size;

namespace ImageTiler
{
    public class Program
    {
        public static void Main(string[] args)
        {
            // A missing size key makes ReadSize fail on null, and a missing numeric key makes
            // int.Parse or double.Parse throw, so a bad config stops the program before any tiling
            // starts.
            var settings = ConfigurationManager.AppSettings;
            // InvariantCulture keeps a ratio such as "0.5" meaning one half even where the locale
            // uses a comma as the decimal separator.
            var config = new Configuration
            {
                TilesLocation = settings["TilesLocation"],
                OutputFilename = settings["OutputFilename"],
                TileMatrixSize = ReadSize(settings["TileMatrixSize"]),
                TileSize = ReadSize(settings["TileSize"]),
                GapSize = int.Parse(settings["GapSize"], CultureInfo.InvariantCulture),
                StaggeredRatio = double.Parse(settings["StaggeredRatio"], CultureInfo.InvariantCulture),
                BackgroundColor = ColorTranslator.FromHtml(settings["BackgroundColor"]),
                TextureWidth = int.Parse(settings["TextureWidth"], CultureInfo.InvariantCulture)
            };

            var tileFactory = new RandomTileFactory(config.TileSize, config.TilesLocation);
            new TilingProcessor(config, tileFactory, new ConsoleLogger()).Tile();
        }

        private static Size ReadSize(string value)
        {
            // For "100,50" the parts are "100" and "50", giving Size(100, 50); text without a
            // comma throws when reading parts[1], and any third part is ignored.
            var parts = value.Split(',');
            return new Size(int.Parse(parts[0], CultureInfo.InvariantCulture), int.Parse(parts[1], CultureInfo.InvariantCulture));
        }
    }
}
