/*
 * Runs parse, load, rewrite and save in order; the && chain stops at the first failing step, so
 * the log is saved only after a successful rewrite.
 */
using SelreVik.ModStation.Patch.Model;

namespace SelreVik.ModStation.Transactions.Putty
{
    class Program
    {
        static void Main(string[] args)
        {
            Arguments arguments;
            Document document;

            if (Engine.Arguments.Parse(args, out arguments) && Storage.Transactions.Load(arguments.Path, out document) && Engine.Transactions.Putty(arguments, document))
                Storage.Transactions.Save(document);
        }
    }
}
