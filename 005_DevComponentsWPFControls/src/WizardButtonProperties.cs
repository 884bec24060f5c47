namespace DevComponents.WPF.Controls
{
	#region Using
	using System.Windows;
	using System;
	#endregion

	#region Wizard Button Properties
	/// <summary>
	/// Represents buttons exposed by wizard.
	/// </summary>
	public class WizardButtonProperties : ViewModelBase
	{
		///<summary>
		/// The default wizard button properties.
		///</summary>
		public static readonly WizardButtonProperties Default = new WizardButtonProperties();

		/// <summary>
		/// Gets or sets the Back button content.
		/// </summary>
		public object BackButtonContent
		{
			get { return _BackButtonContent; }
			// SetPropertyValue is handed the backing field by reference and the property name as a
			// string, so the name must match the property exactly or bound buttons will not
			// refresh.
			set { this.SetPropertyValue(value, ref _BackButtonContent, "BackButtonContent"); }
		}
		/// <summary>
		/// Captions are typed as object, so a button can show any content, such as an image or a
		/// template, not just text. These strings are only the initial values.
		/// </summary>
		private object _BackButtonContent = "Back";

		/// <summary>
		/// Gets or sets the Cancel button content.
		/// </summary>
		public object CancelButtonContent
		{
			get { return _CancelButtonContent; }
			set { this.SetPropertyValue(value, ref _CancelButtonContent, "CancelButtonContent"); }
		}
		private object _CancelButtonContent = "Cancel";

		/// <summary>
		/// Gets or sets the Finish button content.
		/// </summary>
		public object FinishButtonContent
		{
			get { return _FinishButtonContent; }
			set { this.SetPropertyValue(value, ref _FinishButtonContent, "FinishButtonContent"); }
		}
		private object _FinishButtonContent = "Finish";

		/// <summary>
		/// Gets or sets the Help button content.
		/// </summary>
		public object HelpButtonContent
		{
			get { return _HelpButtonContent; }
			set { this.SetPropertyValue(value, ref _HelpButtonContent, "HelpButtonContent"); }
		}
		private object _HelpButtonContent = "Help";

		/// <summary>
		/// Gets or sets the Next button content.
		/// </summary>
		public object NextButtonContent
		{
			get { return _NextButtonContent; }
			set { this.SetPropertyValue(value, ref _NextButtonContent, "NextButtonContent"); }
		}
		private object _NextButtonContent = "Next";
	}
	#endregion

	/// <summary>
	/// Returns a bool computed from the current wizard page item.
	/// </summary>
	public delegate bool WizardCallback(Object currentPageItem);
}
