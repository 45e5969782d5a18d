/*
 * Supplies tile bitmaps on request; the tiler disposes each one after drawing it.
 */
using ImageTiler.Domain.Model;
using System.Drawing;

namespace ImageTiler.Domain
{
    public interface ITileFactory
    {
        Bitmap GetRandomTile();
    }
}
