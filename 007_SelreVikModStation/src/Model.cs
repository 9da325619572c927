/*
 * Holds the mod station's saved settings (main window, client list and language) and loads and
 * saves them as XML. Storage.Deserialize reads the file at the configured path, logs and drops any
 * failure, and passes the result through Factory.Build, so callers get a model whose window and
 * client list are not null. Factory also copies the window and list references between this model
 * and the DarkFlat model, and splits the command-line arguments. Because Model.Language writes
 * through to the application-wide language, loading a file also changes the current language.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

using Client = SelreVik.Model.Raw.Client;
using DarkFlatModel = SelreVik.ModStation.DarkFlat.Model;
using DtdProcessing = System.Xml.DtdProcessing;
using File = System.IO.File;
using FileStream = System.IO.FileStream;
using FileMode = System.IO.FileMode;
using Logger = Dravaza.Logger;
using Stream = System.IO.Stream;
using String = System.String;
using Window = Dravaza.Application.Model.Window;
using XmlReader = System.Xml.XmlReader;
using XmlReaderSettings = System.Xml.XmlReaderSettings;
using XmlSerializer = System.Xml.Serialization.XmlSerializer;

namespace SelreVik.ModStation {
    public static class Factory {
        /// <summary>
        /// Arguments are upper-cased before they are compared with this prefix, so "/version:" also
        /// matches; the prefix itself must stay upper-case.
        /// </summary>
        public const String PreferredVersionFormat = "/VERSION:";

        public static AssemblyInfo AssemblyInfo() => new AssemblyInfo();

        /// <summary>
        /// A null model gives a DarkFlat model whose window and clients are null.
        /// </summary>
        public static DarkFlatModel Model(Model model) =>
            new DarkFlatModel { Clients = model?.Clients, MainWindow = model?.MainWindow };

        /// <summary>
        /// Unlike the overload above, this one throws when given null.
        /// </summary>
        public static Model Model(DarkFlatModel model) =>
            new Model { Clients = model.Clients, MainWindow = model.MainWindow };

        /// <summary>
        /// Fills in missing parts on the same instance and returns it, or a new one when given
        /// null.
        /// </summary>
        public static Model Build(Model model) {
            if (model == null)
                model = new Model();
            if (model.MainWindow == null)
                model.MainWindow = new Window();
            if (model.Clients == null)
                model.Clients = new List<Client>();
            return model;
        }

        /// <summary>
        /// An argument with the prefix sets preferredVersion to the rest, so "/Version:2.1" gives
        /// "2.1". Every other argument overwrites cacheUrl, so the last one wins. Both outputs stay
        /// null when no argument matches.
        /// </summary>
        public static void Parse(String[] arguments, out String cacheUrl, out String preferredVersion) {
            cacheUrl = preferredVersion = null;
            foreach (var argument in arguments) {
                if (argument.ToUpper().StartsWith(PreferredVersionFormat))
                    preferredVersion = argument.Substring(PreferredVersionFormat.Length);
                else
                    cacheUrl = argument;
            }
        }
    }

    public static class Storage {
        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(Model));
        public static String Path => ((Dravaza.AssemblyFileNameWithOtherExtension)Dravaza.Application.Current.Configuration).Path;

        public static Model Deserialize() {
            Model model = null;
            if (File.Exists(Path))
                try {
                    // DTDs are prohibited and there is no resolver, so entity declarations and
                    // external references in the file are not processed.
                    using (Stream stream = new FileStream(Path, FileMode.Open))
                    using (var reader = XmlReader.Create(stream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                        model = (Model)Serializer.Deserialize(reader);
                } catch (System.Exception e) {
                    // Any read or parse error discards the result, so Build returns defaults
                    // instead of partial data.
                    model = null;
                    Logger.Log(new Dravaza.CannotLoadFile(Path, e));
                }
            return Factory.Build(model);
        }

        public static void Serialize(Model model) {
            if (model != null)
                try {
                    // FileMode.Create truncates an existing file. A failure is logged and not
                    // rethrown.
                    using (Stream stream = new FileStream(Path, FileMode.Create))
                        Serializer.Serialize(stream, model, Dravaza.Storage.Namespace.Serializer);
                } catch (System.Exception e) {
                    Logger.Log(new Dravaza.CannotSaveFile(Path, e));
                }
        }
    }

    public class Model {
        [XmlIgnore] public Dravaza.Application.Model.AssemblyInfo AssemblyInfo => Dravaza.Application.Current.AssemblyInfo;

        /// <summary>
        /// With a null company this gives "Unknown." followed by the product, or by nothing when
        /// the product is null.
        /// </summary>
        [XmlIgnore] public String Name => (AssemblyInfo?.Company ?? "Unknown") + "." + (AssemblyInfo?.Product ?? String.Empty);

        [XmlAttribute] public String Language { get => Dravaza.Application.Language.Name; set => Dravaza.Application.Language.Name = value; }

        public Window MainWindow { get; set; }

        /// <summary>
        /// With IsNullable false, a null list is left out of the XML instead of being written as
        /// nil.
        /// </summary>
        [XmlArray(IsNullable = false)]
        [XmlArrayItem("Client")]
        public List<Client> Clients { get; set; }
    }

    public class AssemblyInfo : Dravaza.Application.Model.AssemblyInfo {
        /// <summary>
        /// Describes whichever assembly contains this code.
        /// </summary>
        public AssemblyInfo() : base(System.Reflection.Assembly.GetExecutingAssembly()) { }
    }
}
