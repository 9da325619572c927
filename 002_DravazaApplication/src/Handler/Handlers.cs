/*
 * Creates one closing handler and one language handler, each attaching its bindings to the main
 * window.
 */
namespace Dravaza.Application.Handler
{
    public class Handlers
    {
        public ApplicationClosing ApplicationClosing { get; } = new();
        public LanguageChanged LanguageChanged { get; } = new();
        public Handlers()
        {}
    }
}
