/*
 * Loads and saves the main window model as XML at the application's configuration path.
 * Deserialize reads the file if it exists, logs and drops a model that fails to load, and always
 * passes the result through Factory.Build, so callers get a complete model even with no file.
 * Serialize overwrites the file and logs failures instead of throwing.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Dravaza;
using Dravaza.Application;

namespace SelreVik.ModStation.Diagnosis.MainWindow
{
    public static class Storage
    {
        public static readonly XmlSerializer Serializer = new XmlSerializer( typeof( Model ) );
        public static string Path
        {
            get { return Current.Configuration.Path; }
        }

        public static Model Deserialize()
        {
            Model model = null;

            if ( File.Exists( Path ) )
            {
                try
                {
                    using ( Stream stream = new FileStream( Path, FileMode.Open ) )
                    {
                        model = ( Model )Serializer.Deserialize( stream );
                    }
                }
                catch ( System.Exception exception )
                {
                    // A file that fails to load falls back to the defaults built below.
                    model = null;
                    Dravaza.Logger.Log( new CannotLoadFile( Path, exception ) );
                }
            }

            return Factory.Build( model );
        }

        public static void Serialize( Model model )
        {
            // A null model writes nothing and leaves any existing file untouched.
            if ( model != null )
            {
                try
                {
                    using ( Stream stream = new FileStream( Path, FileMode.Create ) )
                    {
                        // Writes with the shared namespace set from Dravaza.Storage.
                        Serializer.Serialize( stream, model, Dravaza.Storage.Namespace.Serializer );
                    }
                }
                catch ( System.Exception exception )
                {
                    Dravaza.Logger.Log( new CannotSaveFile( Path, exception ) );
                }
            }
        }
    }
}
