#region Using

using System;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Controls;

#endregion

namespace Utilities
{
	public partial class TInputBox : Window
	{
		/// <summary>
		/// The click handlers close the dialog held here, not the window that raised the event, so
		/// only one dialog can be open at a time.
		/// </summary>
		static TInputBox _inputBox;
		public TInputBox()
		{
			InitializeComponent();
			_inputBox = null;
		}
		public static void ShowInputBox(System.Windows.Window _parentWindow, string _prompt, String _title, string _default, out string _newValue)
		{
			// _newValue stays null unless the user presses OK.
			_newValue = null;
			_inputBox = new TInputBox();
			_inputBox.Owner = _parentWindow;
			_inputBox.Title = _title;
			
			_inputBox.promptLabel.Content = _prompt;
			_inputBox.textBox.Text = _default;
			
			_inputBox.textBox.Focus();
			// Puts the caret after the default text without selecting it.
			_inputBox.textBox.Select(_inputBox.textBox.Text.Length, 0);
			bool _dialogResult = (bool)_inputBox.ShowDialog();
			
			if (_dialogResult)
				_newValue = string.Copy(_inputBox.textBox.Text);
		}
		private void okButton1_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			_inputBox.DialogResult = true;
			_inputBox.Close();
		}
		private void cancelButton_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			_inputBox.DialogResult = false;
			_inputBox.Close();
		}
	}
}
