/*
 * Menu command that is always executable; Execute starts the diagnosis program at
 * Diagnosis.FullPath with the /TRACEROUTE argument, while CanExecute only logs and raises
 * CanExecuteChanged.
 */
using System;
using System.Windows.Input;
using static Dravaza.ModStation;


namespace SelreVik.ModStation.DarkFlat.Menu.Command
{
	public class SelectDiagnosisItem : ICommand
	{
		public bool CanExecute(object parameter)
		{
			Dravaza.Logger.Log($"[Menu:Diagnosis]");
			this.CanExecuteChanged?.Invoke(this, EventArgs.Empty);


			return true;
		}

		public void Execute(object parameter)
		{
			if (this.CanExecute(parameter))
			{
				string path = Diagnosis.FullPath;
				const string commandLine = "/TRACEROUTE";

				Dravaza.Application.Process.Run(path, commandLine);
			}
		}

		public event EventHandler CanExecuteChanged;
	}
}
