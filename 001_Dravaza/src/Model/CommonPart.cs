/*
 * Groups three related strings as a plain value type with no behaviour.
 */
namespace Dravaza.Model
{
    public struct CommonPart
    {
        public string Common;
        public string First;
        public string Secondary;
    }
}
