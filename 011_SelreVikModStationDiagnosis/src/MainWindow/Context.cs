/*
 * Holds the main window view that MainWindow.Factory.View creates.
 */
namespace SelreVik.ModStation.Diagnosis.MainWindow
{
    public static class Context
    {
        public static View View;
    }
}
