/*
 * A WPF dialog that presents four pagers as tabs of one TabControl and passes the work for each
 * tab to its own tab-item control. Four string and four int dependency properties hold pager names
 * and states. The constructor sizes the window from the main window. UpdateFormValues fills the
 * tab headers from the repository. After rendering, each tab item loads its own data, and
 * switching tabs calls InitializeMenuItem on the tab item that is now selected.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Xceed.Wpf.Toolkit;

	namespace RallaRex
	{
	/// <summary>
	/// Interaction logic for PagersWindow4.xaml
	/// </summary>
	public partial class PagersWindow4 : Window
	{
		/// <summary>
		/// Names are registered under the strings "pager1_name" to "pager4_name", which is how XAML
		/// bindings find them; the private CLR wrappers below only call GetValue and SetValue.
		/// </summary>
		public static readonly DependencyProperty pager1_nameProp = DependencyProperty.Register("pager1_name", typeof(string), typeof(PagersWindow4), new FrameworkPropertyMetadata(null));
		public static readonly DependencyProperty pager2_nameProp = DependencyProperty.Register("pager2_name", typeof(string), typeof(PagersWindow4), new FrameworkPropertyMetadata(null));
		public static readonly DependencyProperty pager3_nameProp = DependencyProperty.Register("pager3_name", typeof(string), typeof(PagersWindow4), new FrameworkPropertyMetadata(null));
		public static readonly DependencyProperty pager4_nameProp = DependencyProperty.Register("pager4_name", typeof(string), typeof(PagersWindow4), new FrameworkPropertyMetadata(null));

		private string pager1_name { get { return (string)GetValue(pager1_nameProp); } set { SetValue(pager1_nameProp, value); } }
		private string pager2_name { get { return (string)GetValue(pager2_nameProp); } set { SetValue(pager2_nameProp, value); } }
		private string pager3_name { get { return (string)GetValue(pager3_nameProp); } set { SetValue(pager3_nameProp, value); } }
		private string pager4_name { get { return (string)GetValue(pager4_nameProp); } set { SetValue(pager4_nameProp, value); } }

		/// <summary>
		/// State properties are typed int, so their wrappers cast the stored object straight to
		/// int.
		/// </summary>
		public static readonly DependencyProperty pager1_stateProp = DependencyProperty.Register("pager1_state", typeof(int), typeof(PagersWindow4), new FrameworkPropertyMetadata(null));
		public static readonly DependencyProperty pager2_stateProp = DependencyProperty.Register("pager2_state", typeof(int), typeof(PagersWindow4), new FrameworkPropertyMetadata(null));
		public static readonly DependencyProperty pager3_stateProp = DependencyProperty.Register("pager3_state", typeof(int), typeof(PagersWindow4), new FrameworkPropertyMetadata(null));
		public static readonly DependencyProperty pager4_stateProp = DependencyProperty.Register("pager4_state", typeof(int), typeof(PagersWindow4), new FrameworkPropertyMetadata(null));

		private int pager1_state { get { return (int)GetValue(pager1_stateProp); } set { SetValue(pager1_stateProp, value); } }
		private int pager2_state { get { return (int)GetValue(pager2_stateProp); } set { SetValue(pager2_stateProp, value); } }
		private int pager3_state { get { return (int)GetValue(pager3_stateProp); } set { SetValue(pager3_stateProp, value); } }
		private int pager4_state { get { return (int)GetValue(pager4_stateProp); } set { SetValue(pager4_stateProp, value); } }

	

		public PagersWindow4()
		{
			// Initialise values for change notification
			pager1_state = 0;
			pager2_state = 0;
			pager3_state = 0;
			pager4_state = 0;

			InitializeComponent();

			// Scale dialog relative to the current size of the main window
			this.Width = ((MainWindow)Application.Current.MainWindow).Width * 650d / 1024d;
			// Width scales by 650/1024 and height by 650/832, so a 1024x832 main window gives a
			// 650x650 dialog and a 2048x1664 one gives 1300x1300.
			this.Height = ((MainWindow)Application.Current.MainWindow).Height * 650d / 832d;
		}

				/// <summary>
				/// Repository indices 0 to 3 map to the headers of Pager1 to Pager4 in that order.
				/// </summary>
				public void UpdateFormValues()
        {
			// Remove SelectionChanged eventhandler for pager tabitems - prevent wrong button highlight
			TabControl_PagersWindow4.SelectionChanged -= TabControl_SelectionChanged;

			// Start of pagerX logic
			Pager1.Header = (Repository.RepoHandler_Get.RepoGet_external_pagerX_name(0));
			Pager2.Header = (Repository.RepoHandler_Get.RepoGet_external_pagerX_name(1));
			Pager3.Header = (Repository.RepoHandler_Get.RepoGet_external_pagerX_name(2));
			Pager4.Header = (Repository.RepoHandler_Get.RepoGet_external_pagerX_name(3));

			// Re-add SelectionChanged eventhandler
			TabControl_PagersWindow4.SelectionChanged += TabControl_SelectionChanged;
		}

		/// <summary>
		/// Refreshes only the four tab-item controls, first to fourth, and leaves the headers as
		/// they are.
		/// </summary>
		public void OnContentRendered(object sender, EventArgs e)
		{
			Console.WriteLine("OnContentRendered");
			PagerWindow_TabItem_1.UpdateFormValues();		// Read data from persistence for 1st pager
			PagerWindow_TabItem_2.UpdateFormValues();
			PagerWindow_TabItem_3.UpdateFormValues();
			PagerWindow_TabItem_4.UpdateFormValues();
		}

		private void TopBanner_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			try
			{
				// DragMove throws InvalidOperationException when the left mouse button is not held
				// down, which the empty catch absorbs along with any other exception.
				this.DragMove();
			}
			catch { } // Prevent freeze
		}

		private void Button_Exit_Click(object sender, RoutedEventArgs e)
		{
			Close();
		}

		// Prevent display error when value changed over lower limit
		private void DoubleUpDown_Spinned(object sender, SpinEventArgs e)
		{
			// Background priority makes the focus reset run after the current spin input has been
			// processed; clearing focus and then focusing the control again makes it redraw its
			// displayed value.
			Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, (Action)delegate ()
			{
				Keyboard.ClearFocus();
				(sender as DoubleUpDown).Focus();
			});
		}

		private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs args)
		{
			// Start doing this when control element is initialized
			TabControl tabCtrl = (sender as TabControl);
			// Selection changes raised before the TabControl has finished initializing are
			// ignored.
			if (tabCtrl.IsInitialized)
            {
				// SelectedIndex 0 to 3 picks the matching tab item; -1 (no tab selected) or any
				// other value only writes the index to the console.
				switch (tabCtrl.SelectedIndex)
                {
					case 0: 
						PagerWindow_TabItem_1.InitializeMenuItem();
						break;
					case 1:
						PagerWindow_TabItem_2.InitializeMenuItem();
						break;
					case 2:
						PagerWindow_TabItem_3.InitializeMenuItem();
						break;
					case 3:
						PagerWindow_TabItem_4.InitializeMenuItem();
						break;
					default:
						Console.WriteLine("TabControl_SelectionChanged switch param error. Param was " + tabCtrl.SelectedIndex.ToString());
						break;
				}
			}
		}
	}
}
