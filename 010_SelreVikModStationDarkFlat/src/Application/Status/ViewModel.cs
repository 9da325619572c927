/*
 * Extends the base status view model with the current and new version strings, both read live from
 * Dravaza.Application.Current. It subscribes to the upgrade's VersionChanged event on
 * construction, so that NewVersion raises a change notification, and it unsubscribes in Dispose.
 */
using System;

namespace SelreVik.ModStation.DarkFlat.Application.Status
{
    public class ViewModel : Background.Application.ViewModel
    {
        public ViewModel( Model model, Background.Model downloadProgress )
            : base( model, downloadProgress )
        {
            Subscribe( );
        }

        public override void Dispose( )
        {
            Unsubscribe( );
            base.Dispose( );
        }

        /// <summary>
        /// CurrentVersion raises no change notification, unlike NewVersion.
        /// </summary>
        public string CurrentVersion { get { return Dravaza.Application.Current.Executable.Version; } }

        public string NewVersion { get { return Dravaza.Application.Current.Upgrade.Version; } }

        void OnUpgradeVersionChanged( object sender, string e )
        {
            OnPropertyChanged( "NewVersion" );
        }

        void Subscribe( )
        {
            Dravaza.Application.Current.Upgrade.VersionChanged += new EventHandler<string>( OnUpgradeVersionChanged );
        }

        void Unsubscribe( )
        {
            Dravaza.Application.Current.Upgrade.VersionChanged -= new EventHandler<string>( OnUpgradeVersionChanged );
        }
    }
}
