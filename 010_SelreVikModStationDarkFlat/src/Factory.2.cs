/*
 * Builds the play-view view model for a client model, along with the handler set bound to a view.
 * The status starts as Unknown and changes only when the model is non-null, the background
 * configuration state is Success, and both the client's version and its configuration's version
 * are non-empty. In that case, the sign of Dravaza.Version.Compare picks NoSuitable, Obsolete or
 * Play.
 */
using System;
using Dravaza;

namespace SelreVik.ModStation.DarkFlat
{
    namespace Client.Play
    {
        using Model = SelreVik.ModStation.Engine.Model.Client;

        public static class Factory
        {
            public static ViewModel ViewModel(Model model)
            {
                return new ViewModel
                {
                    Model = model,
                    Status = Status(model)
                };
            }

            /// <summary>
            /// Only ClientChanged is filled here, so StatusMaker stays null.
            /// </summary>
            public static Handlers Handler(View view)
            {
                return new Handlers
                {
                    ClientChanged = new Client.Play.Handler.ClientChanged(view)
                };
            }

            private static ViewModel.Statuses Status(Model model)
            {
                ViewModel.Statuses r = Client.Play.ViewModel.Statuses.Unknown;

                if (model != null)
                {
                    // If Configurations is null, this falls back to the enum's zero value instead
                    // of throwing.
                    Background.Configurations.Model.States q = Context.View.Configurations?.State ?? (Background.Configurations.Model.States) 0;

                    if (model != null && q == Background.Configurations.Model.States.Success)
                    {
                        String cv = model.Version;
                        String tv = model.Configuration?.Version;

                        // A null or empty version on either side leaves the status at Unknown.
                        if (!String.IsNullOrEmpty(cv) && !String.IsNullOrEmpty(tv))
                        {
                            // Positive gives NoSuitable, negative gives Obsolete, and zero gives
                            // Play.
                            Int32 c = Dravaza.Version.Compare(cv, tv);

                            if (c > 0)
                            {
                                r = Client.Play.ViewModel.Statuses.NoSuitable;
                            }
                            else if (c < 0)
                            {
                                r = Client.Play.ViewModel.Statuses.Obsolete;
                            }
                            else
                            {
                                r = Client.Play.ViewModel.Statuses.Play;
                            }
                        }
                    }
                }

                return r;
            }
        }
    }
}
