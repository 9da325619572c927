/*
 * Main window settings saved as XML, with Language as an attribute; AssemblyInfo and Name are
 * computed and skipped.
 */
using System.Xml.Serialization;
using Dravaza.Application;
using Dravaza.Application.Model;

namespace SelreVik.ModStation.Diagnosis.MainWindow
{
    public class Model
    {
        public const string Unknown = "Unknown";

        public Model()
        {
        }

        [XmlIgnore]
        public Dravaza.Application.Model.AssemblyInfo AssemblyInfo
        {
            get { return Current.AssemblyInfo; }
        }

        [XmlIgnore]
        public string Name => ( AssemblyInfo?.Company ?? Unknown ) + "." + ( AssemblyInfo?.Product ?? string.Empty );

        [XmlAttribute]
        public string Language { get { return Dravaza.Application.Language.Name; } set { Dravaza.Application.Language.Name = value; } }

        public Window Window { get; set; }
    }
}
