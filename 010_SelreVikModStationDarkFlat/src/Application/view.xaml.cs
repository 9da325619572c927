/*
 * Forwards the State and IsProlonged properties and the StateChanged event straight to the Status
 * element, so this view keeps no state of its own and every read or subscription reaches Status
 * and its model.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using Background = SelreVik.ModStation.Background;


namespace SelreVik.ModStation.DarkFlat.Application
{
  public partial class View: UserControl
	{
    public View()
    {
      InitializeComponent();
    }

    // Handler

    public Handlers Handler;

    // State

    public Background.Application.Model.States State
    {
      get { return Status.Model.State; }
      set { Status.Model.State = value; }
    }

    public event EventHandler<Background.Application.Model.States> StateChanged
    {
      // Handlers are attached to Status.Model itself, so replacing that model leaves them on the
      // old one.
      add { Status.Model.StateChanged += value; }
      remove { Status.Model.StateChanged -= value; }
    }

    // IsProlonged

    public bool IsProlonged
    {
      get { return Status.IsProlonged; }
      set { Status.IsProlonged = value; }
    }
  }
}
