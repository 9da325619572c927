/*
 * Creates the Log and Error event models. Every Error overload ends in Generate(action, hashCode),
 * which sets the hash after the constructor has stamped the name, the action and the UTC time.
 */
using System;

namespace Dravaza.CAT.Factory
{
    public static class Event
    {
        public static class Log
        {
            public static Model.Log Generate(string action, int hashCode)
            {
                return new Model.Log(action) { HashCode = hashCode };
            }
        }

        public static class Error
        {
            public static Model.Error Generate(string action)
            {
                // Without a hash the event gets int.MaxValue, which is serialized as "2147483647".
                return Generate(action, int.MaxValue);
            }

            public static Model.Error Generate(int hashCode)
            {
                // A null action gives a null event_subtype, which the Registration contract leaves
                // out.
                return Generate(null, hashCode);
            }

            public static Model.Error Generate(string action, int hashCode)
            {
                return new Model.Error(action) { HashCode = hashCode };
            }

            public static Model.Error Generate(System.Exception exception)
            {
                return Generate(null, exception);
            }

            public static Model.Error Generate(string action, System.Exception exception)
            {
                // The hash comes from the exception through the shared HashCode factory, so the
                // same exception gives the same event hash.
                int hashCode = Dravaza.Factory.HashCode.Generate(exception);
                return Generate(action, hashCode);
            }
        }
    }
}
