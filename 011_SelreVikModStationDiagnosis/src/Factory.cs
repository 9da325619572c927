/*
 * Creates the assembly info object describing the assembly that runs this code.
 */
using SelreVik.ModStation.Diagnosis.Properties;

namespace SelreVik.ModStation.Diagnosis
{
    public static class Factory
    {
        public static AssemblyInfo AssemblyInfo()
        {
            return new AssemblyInfo();
        }
    }
}
