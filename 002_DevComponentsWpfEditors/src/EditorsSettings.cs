using System.Globalization;

namespace DevComponents.WpfEditors
{
    /// <summary>
    /// Editors Settings class
    /// </summary>
    public static class EditorsSettings
    {
        private static string _LicenseKey;
        /// <summary>
        /// Gets or sets the License Key for the Editor Controls.
        /// </summary>
        public static string LicenseKey
        {
            get
            {
                return _LicenseKey;
            }
            set
            {
                // The key is stored before DateTimeInput.ValidateLicenseKey runs, so LicenseKey
                // returns the new value even if that call throws.
                _LicenseKey = value;
                DateTimeInput.ValidateLicenseKey(value);
            }
        }

		private static CultureInfo _CurrentCulture;
		/// <summary>
		/// Gets or sets currently active culture configured for the application.
		/// </summary>
		public static CultureInfo CurrentCulture
		{
			get { return _CurrentCulture; }
			set { _CurrentCulture = value; }
		}
		/// <summary>
		/// Gets currently active culture.
		/// </summary>
		/// <returns></returns>
		public static CultureInfo GetActiveCulture()
		{
			// Null means no override. The thread's culture is read on each call, so later changes
			// to CultureInfo.CurrentCulture are picked up.
			if (_CurrentCulture == null) return CultureInfo.CurrentCulture;
			return _CurrentCulture;
		}
    }
}
