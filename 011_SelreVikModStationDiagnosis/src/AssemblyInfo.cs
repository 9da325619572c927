using System.Reflection;

namespace SelreVik.ModStation.Diagnosis
{
    public class AssemblyInfo : Dravaza.Application.Model.AssemblyInfo
    {
        public AssemblyInfo(): base( Assembly.GetExecutingAssembly() )
        {

        }

    }
}
