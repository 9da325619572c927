/*
 * Holds the state passed into View at construction and produced again by View.Model.
 */
using System.Collections.Generic;

namespace SelreVik.ModStation.DarkFlat
{
    public class Model
    {
        public Dravaza.Application.Model.Window MainWindow;

        public List<SelreVik.Model.Raw.Client> Clients;
    }
}
