/*
 * Menu command that opens the settings page when configurations have loaded and the modifications
 * view is not frozen. Execute checks CanExecute again, then marks the settings menu item active
 * and shows the settings view.
 */
using System;
using System.Windows.Input;
using States = SelreVik.ModStation.Background.Configurations.Model.States;


namespace SelreVik.ModStation.DarkFlat.Menu.Command
{
	public class SelectSettingsItem : ICommand
	{
		/// <summary>
		/// Compared with ==, so the state must hold all three flags together and nothing else, for
		/// example Success alone keeps the settings item disabled.
		/// </summary>
		private const States expected = States.Complete | States.Success | States.Failure;

		public bool CanExecute(object parameter)
		{
			bool frozen = Context.View.Modifications.IsFrozen;
			States actual = Context.View.Configurations.State;
			bool result = actual == expected && !frozen;

			Dravaza.Logger.Log($"[Menu:Settings] {result} (Configurations.State. Expected: {expected}. Actual: {actual}. Frozen: {frozen})");
			this.CanExecuteChanged?.Invoke(this, EventArgs.Empty);

			return result;
		}

		public void Execute(object parameter)
		{
			if (this.CanExecute(parameter))
			{
				Context.View.MainWindow.Menu.Settings.IsActive = true;
				Context.View.MainWindow.Context = Context.View.Settings;
			}
		}

		public event EventHandler CanExecuteChanged;
	}
}
