/*
 * Exposes a client model to the view through null-tolerant Path, Title, Platform and IsActive
 * properties. Replacing Model detaches from the old model, rebuilds the inherited
 * installed-modifications data from the new one, attaches to it, and raises ModelChanged. IsActive
 * changes on the model are relayed as a PropertyChanged notification for "IsActive".
 */
using System;
using System.ComponentModel;
using Dravaza;

namespace SelreVik.ModStation.DarkFlat
{
    namespace Client
    {
        public class ViewModel : Modifications.Installed.ViewModel
        {
            protected SelreVik.ModStation.Engine.Model.Client model;
            public event EventHandler<SelreVik.ModStation.Engine.Model.Client> ModelChanged;
            public SelreVik.ModStation.Engine.Model.Client Model
            {
                get
                {
                    return model;
                }

                set
                {
                    // Assigning the same instance again does nothing, so it is never subscribed
                    // twice or rebuilt.
                    if (model != value)
                    {
                        // Detaching first stops the old model's events from reaching this view
                        // model after it is replaced.
                        this.Unsubscribe(model);
                        model = value;
                        // The build runs before ModelChanged fires, so listeners see data that
                        // already matches the new model.
                        Modifications.Installed.Factory.Build(this, value);
                        this.Subscribe(value);
                        ModelChanged?.Invoke(this, value);
                    }
                }
            }

            private void Subscribe(SelreVik.ModStation.Engine.Model.Client model)
            {
                if (model != null)
                {
                    model.IsActiveChanged += OnIsActiveChanged;
                }
            }

            private void Unsubscribe(SelreVik.ModStation.Engine.Model.Client model)
            {
                if (model != null)
                {
                    model.IsActiveChanged -= OnIsActiveChanged;
                }
            }

            public string Path
            {
                get
                {
                    return this.model?.Path;
                }
            }

            public string Title
            {
                get
                {
                    return this.model?.Title;
                }
            }

            public string Platform
            {
                get
                {
                    return this.model?.Platform;
                }
            }

            public bool IsActive
            {
                get
                {
                    // With no model, this reports false.
                    return this.model?.IsActive ?? false;
                }

                set
                {
                    // Setting with no model is ignored. Even with a model, the notification comes
                    // only from the model's IsActiveChanged event, not from this setter.
                    if (this.model != null)
                    {
                        this.model.IsActive = value;
                    }
                }
            }

            /// <summary>
            /// The isActive argument is not used; bindings read the current value back through the
            /// getter.
            /// </summary>
            private void OnIsActiveChanged(Object sender, Boolean isActive)
            {
                this.OnPropertyChanged(new PropertyChangedEventArgs("IsActive"));
            }
        }
    }
}
