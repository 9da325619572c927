/*
 * Extends the background modifications model with install metrics. Every set of Metrics stores the
 * value and raises MetricsChanged with it, even when the value is unchanged.
 */
using System;
using SelreVik.ModStation.Background.Modifications;
using SelreVik.ModStation.Modification.Install;

namespace SelreVik.ModStation.DarkFlat.Modifications.Status
{
    public class Model : Background.Modifications.Model
    {
        public Modification.Install.Model Metrics
        {
            get => metrics;
            set
            {
                metrics = value;
                MetricsChanged?.Invoke(this, value);
            }
        }

        public event EventHandler<Modification.Install.Model> MetricsChanged;

        /// <summary>
        /// Starts as an empty metrics object, so Metrics is non-null before it is first set.
        /// </summary>
        private Modification.Install.Model metrics = new Modification.Install.Model();
    }
}
