/*
 * Wraps a client model in the base client view model, so the Model setter does its rebuild and
 * event wiring.
 */
namespace SelreVik.ModStation.DarkFlat
{
    namespace Client
    {
        public static class Factory
        {
            public static ViewModel ViewModel(SelreVik.ModStation.Engine.Model.Client model)
            {
                return new ViewModel
                {
                    Model = model
                };
            }
        }
    }
}
