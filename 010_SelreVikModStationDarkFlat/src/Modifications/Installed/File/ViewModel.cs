/*
 * Pairs a file name with its sizes and builds the title shown in the file lists and the clipboard
 * report.
 */
using SelreVik.ModStation.DarkFlat.Modifications.Installed.File.Size;

namespace SelreVik.ModStation.DarkFlat.Modifications.Installed.File
{
    public class ViewModel
    {
        public ViewModel(string name, Size.ViewModel size)
        {
            Name = name;
            Size = size;
        }

        public string Name { get; protected set; }

        public Size.ViewModel Size { get; protected set; }

        /// <summary>
        /// With expected 0 or less the title is "name (actual)", otherwise "name
        /// (expected/actual)", e.g. "a.pak (10/12)".
        /// </summary>
        public string Title => Size.Expected <= 0 ? $"{Name} ({Size.Actual})" : $"{Name} ({Size.Expected}/{Size.Actual})";
    }
}
