/*
 * Lets arrow keys leave a TextBox when the caret is already at the edge of the text, so parent
 * controls can act on them. OnPreviewKeyDown records in _SpecialHandled whether the key would move
 * past the edge. HandleKeyDown runs on the bubbling KeyDown even after the TextBox has handled it,
 * and clears Handled for that one key.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DevComponents.WPF.Controls
{
	/// <summary>
	/// Replacement text box for those situations where we need the returns to pass through to the parent
	/// </summary>
	[DesignTimeVisible(false)]
	public class EditingContentControlTextBox : TextBox
	{
		private bool _SpecialHandled;

		/// <summary>
		/// Constructor
		/// </summary>
		public EditingContentControlTextBox()
		{
			// Passing true registers the handler for events already marked handled, which the
			// TextBox does for arrow keys.
			AddHandler(KeyDownEvent, new KeyEventHandler(HandleKeyDown), true);
		}

		/// <summary>
		/// OnMouseDown
		/// </summary>
		protected override void OnMouseDown(MouseButtonEventArgs e)
		{
			base.OnMouseDown(e);

			// In read-only mode the mouse press is left unhandled so it still bubbles to parents.
			if (IsReadOnly)
				e.Handled = false;
		}

		/// <summary>
		/// OnPreviewKeyDown
		/// </summary>
		protected override void OnPreviewKeyDown(KeyEventArgs e)
		{
			base.OnPreviewKeyDown(e);

			// With a selection, or with any directional navigation mode set, the edge check is
			// skipped.
			if ((SelectionLength > 0) || (KeyboardNavigation.GetDirectionalNavigation(this) != KeyboardNavigationMode.None))
				return;

			_SpecialHandled = false;
			switch (e.Key)
			{
				case Key.Down:
					if (LineCount == 1 || GetLineIndexFromCharacterIndex(SelectionStart) == LineCount - 1)
						_SpecialHandled = true;
					break;
				case Key.Up:
					if (LineCount == 1 || GetLineIndexFromCharacterIndex(SelectionStart) == 0)
						_SpecialHandled = true;
					break;
				case Key.Left:
					_SpecialHandled = SelectionStart == 0;
					break;
				case Key.Right:
					_SpecialHandled = Text == null || SelectionStart == Text.Length;
					break;
			}
		}

		/// <summary>
		/// HandlesScrolling
		/// </summary>
		protected override bool HandlesScrolling
		{
			get { return true; }
		}


		/// <summary>
		/// HandleKeyDown
		/// </summary>
		private void HandleKeyDown(object sender, KeyEventArgs e)
		{
			if (!_SpecialHandled)
				return;

			_SpecialHandled = false;
			e.Handled = false;
		}
	}
}
