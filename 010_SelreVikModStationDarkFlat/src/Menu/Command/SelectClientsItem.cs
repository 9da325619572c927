/*
 * Menu command that opens the clients page. CanExecute logs its inputs. Execute checks CanExecute
 * again, then marks the clients menu item active and shows the clients view in the main window.
 */
using System;
using System.Windows.Input;
using States = SelreVik.ModStation.Background.Configurations.Model.States;


namespace SelreVik.ModStation.DarkFlat.Menu.Command
{
	public class SelectClientsItem : ICommand
	{
		/// <summary>
		/// Compared with ==, so the state must carry all three flags and no others; Complete alone
		/// disables the command, and so does an unfrozen view with Success missing.
		/// </summary>
		private const States expected = States.Complete | States.Success | States.Failure;

		public bool CanExecute(object parameter)
		{
			bool frozen = Context.View.Modifications.IsFrozen;
			States actual = Context.View.Configurations.State;
			bool result = actual == expected && !frozen;

			Dravaza.Logger.Log($"[Menu:Clients] {result} (Configurations.State. Expected: {expected}. Actual: {actual}. Frozen: {frozen})");
			this.CanExecuteChanged?.Invoke(this, EventArgs.Empty);

			return result;
		}

		public void Execute(object parameter)
		{
			if (this.CanExecute(parameter))
			{
				Context.View.MainWindow.Menu.Clients.IsActive = true;
				Context.View.MainWindow.Context = Context.View.Clients;
			}
		}

		public event EventHandler CanExecuteChanged;
	}
}
