/*
 * Writes each log message as its own line on standard output.
 */
using System;
using ImageTiler.Domain;

namespace ImageTiler
{
    public class ConsoleLogger : ILogger
    {
        public void Log(string message)
        {
            Console.WriteLine(message);
        }
    }
}
