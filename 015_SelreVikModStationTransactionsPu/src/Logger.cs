/*
 * Writes diagnostics to the console; the exception overload prints each message in the
 * inner-exception chain, outermost first, then the full text of the outer exception.
 */
using System;

namespace SelreVik.ModStation.Transactions.Putty
{
    public static class Logger
    {
        public static void Trace(string value) { Console.Write(value); }
        public static void TraceLine(string value) { Console.WriteLine(value); }

        public static void Trace(Exception exception)
        {
            var source = exception;

            TraceLine("Error:");

            for(; exception != null; exception = exception.InnerException)
                TraceLine(exception.Message);

            TraceLine(source.ToString());
        }
    }
}
