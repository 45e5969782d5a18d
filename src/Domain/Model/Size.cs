/*
 * Width-and-height pair set once in the constructor, used for both tile counts and pixel sizes.
 */
namespace ImageTiler.Domain.Model
{
    public class Size
    {
        public Size(int width, int height)
        {
            Width = width;
            Height = height;
        }
        public int Width { get; private set; }

        public int Height { get; private set; }
    }
}
