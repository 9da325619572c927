namespace Dravaza.Application.ViewModel
{
    /// <summary>
    /// One language of the picker; active while it is the application's language.
    /// </summary>
    public class Language
    {
        public Language(Model.Language model)
        {
            Model = model;
        }

        public Model.Language Model { get; }

        public string Name => Model.Name;

        public string DisplayName => Model.DisplayName;

        public bool IsActive => Model.Name == Dravaza.Application.Language.Name;
    }
}
