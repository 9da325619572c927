/*
 * Menu command that opens the modifications page once configurations have loaded and the active
 * client is usable. Execute checks CanExecute again, then marks the modifications menu item active
 * and makes the modifications view the main window's content.
 */
using System;
using System.Windows.Input;
using States = SelreVik.ModStation.Background.Configurations.Model.States;


namespace SelreVik.ModStation.DarkFlat.Menu.Command
{
	public class SelectModificationsItem : ICommand
	{
		private const States expected = States.Complete | States.Success | States.Failure;

		public bool CanExecute(object parameter)
		{
			var client = Context.View.Clients.Model.Active;
			States actual = Context.View.Configurations.State;
			bool hasClient = client != null;
			// With no active client, the null-conditional reads make all three checks false. A
			// missing client, configuration or modifications list each disables the command, and
			// the log line shows which one it was.
			bool hasConfiguration = client?.Configuration != null;
			bool hasModifications = client?.Modifications != null;
			bool frozen = Context.View.Modifications.IsFrozen;
			// The state must equal the full Complete | Success | Failure combination exactly;
			// holding just one of those flags is not enough.
			bool result = actual == expected && hasClient && hasConfiguration && hasModifications && !frozen;

			Dravaza.Logger.Log($"[Menu:Modifications] {result} (Configurations.State. Expected: {expected}. Actual: {actual}. Client: {hasClient}. Configuration: {hasConfiguration}. Modifications: {hasModifications}. Frozen: {frozen})");
			this.CanExecuteChanged?.Invoke(this, EventArgs.Empty);

			return result;
		}

		public void Execute(object parameter)
		{
			if (this.CanExecute(parameter))
			{
				Context.View.MainWindow.Menu.Modifications.IsActive = true;
				Context.View.MainWindow.Context = Context.View.Modifications;
			}
		}

		public event EventHandler CanExecuteChanged;
	}
}
