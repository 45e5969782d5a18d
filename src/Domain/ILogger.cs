/*
 * Receives progress text; the tiler sends one message per rendered row.
 */
namespace ImageTiler.Domain
{
    public interface ILogger
    {
        void Log(string message);
    }
}
