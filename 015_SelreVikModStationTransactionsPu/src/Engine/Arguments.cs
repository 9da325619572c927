/*
 * Wraps argument parsing so that any parse error is printed together with usage text and reported
 * as false instead of being thrown.
 */
using System;

namespace SelreVik.ModStation.Transactions.Putty.Engine
{
    public static class Arguments
    {
        public static bool Parse(string[] args, out SelreVik.ModStation.Transactions.Putty.Arguments arguments)
        {
            try { arguments = Factory.Arguments.Generate(args); }
            catch(Exception e) { Factory.Arguments.Trace(e); arguments = null; }

            return (arguments != null);
        }
    }
}
