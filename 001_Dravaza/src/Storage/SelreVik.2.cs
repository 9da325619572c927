namespace Dravaza.Storage
{
    public static partial class SelreVik
    {
        public static class Executable
        {
            public const string FileName = "SelreVik.exe";

            /// <summary>
            /// Looks for SelreVik.exe directly under the given path.
            /// </summary>
            public static Model.Executable Load(string path)
            {
                return Storage.Executable.Load(path, FileName);
            }
        }
    }
}
