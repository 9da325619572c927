/*
 * Handles mouse and click events for the controls of the modifications list. Wheel scrolling is
 * passed up to the parent so the whole window scrolls, and bring-into-view requests are swallowed.
 * Clicks and hover are turned into changes on the item view model held by the clicked element's
 * parent.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;


namespace SelreVik.ModStation.DarkFlat.Group
{
	/// <summary>
	/// Логика взаимодействия для View.xaml
	/// </summary>
	public partial class View : UserControl
	{
		public View()
		{
			this.InitializeComponent();
		}

		private void OnRequestBringIntoView(object sender, RequestBringIntoViewEventArgs e)
		{
			e.Handled = true; // Блокируем событие, чтобы список модификаций не прокручивался по ширине
		}

		private void OnPreviewMouseWheel(object sender, MouseWheelEventArgs e)
		{
			if (!e.Handled)
			{
				e.Handled = true; // Блокируем событие, чтобы список модификаций не прокручивался по высоте отдельно от общего окна
				// A fresh MouseWheelEventArgs with the same device, timestamp and delta is raised
				// as the bubbling MouseWheelEvent on the sender's parent, so an enclosing scroller
				// receives the wheel turn that the inner list just refused.
				var previewEvent = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta);
				previewEvent.RoutedEvent = UIElement.MouseWheelEvent;
				previewEvent.Source = sender;
				// - Raise the event on the calling parent
				((sender as Control)?.Parent as UIElement).RaiseEvent(previewEvent);
			}
		}

		private void OnExpanderClick(object sender, RoutedEventArgs e)
		{
			// The view model is read from the DataContext of the sender's parent, not of the
			// sender itself; if the sender or its parent is not a FrameworkElement, or the context
			// is another type, the click does nothing.
			var model = ((sender as FrameworkElement)?.Parent as FrameworkElement)?.DataContext as Modifications.Item.ViewModel;
			if (model != null)
			{
				model.IsExpanded = !model.IsExpanded;
			}
		}

		private void OnItemClick(object sender, MouseButtonEventArgs e)
		{
			this.SwitchStatus(sender);
		}

		private void OnCheckerClick(object sender, RoutedEventArgs e)
		{
			this.SwitchStatus(sender);
		}

		private void OnMouseEnter(object sender, MouseEventArgs e)
		{
			var model = ((sender as FrameworkElement)?.Parent as FrameworkElement)?.DataContext as Modifications.Item.ViewModel;
			if (model != null)
			{
				model.IsSelected = true;
			}
		}

		private void SwitchStatus(object sender)
		{
			var model = ((sender as FrameworkElement)?.Parent as FrameworkElement)?.DataContext as Modifications.Item.ViewModel;
			// Both the item click and the checker click end here, and neither toggles an item that
			// is read-only or disabled.
			if (model != null && !model.IsReadOnly && model.IsEnabled)
			{
				model.SwitchStatus();
			}
		}
	}
}
