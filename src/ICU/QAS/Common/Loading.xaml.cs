/*
 * Loading overlay control. Setting IsStart shows or collapses the control, and
 * UserControl_IsVisibleChanged then starts or stops the SBLoading storyboard that the constructor
 * read from the resources. CornerRadius and LoadingBackground read and write the bBack element
 * directly.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace ICU.QAS.Common
{
	/// <summary>
	/// Loading.xaml 的交互逻辑
	/// </summary>
	public partial class Loading : UserControl
	{
		public Loading()
		{
			this.InitializeComponent();			
			// The as-cast leaves sbLoading null when the resource is missing or is not a
			// Storyboard, and the visibility handler then does nothing.
			sbLoading = this.Resources["SBLoading"] as Storyboard;
		}
		public CornerRadius CornerRadius
		{
			get { return bBack.CornerRadius; }
			set { bBack.CornerRadius = value; }
		}

		public System.Windows.Media.Brush LoadingBackground
		{
			get { return bBack.Background; }
			set { bBack.Background = value; }
		}

		public bool IsStart
		{
			get { return (bool)GetValue(IsStartProperty); }
			set { SetValue(IsStartProperty, value); }
		}
		public static readonly DependencyProperty IsStartProperty =
			DependencyProperty.Register(
			"IsStart",
			typeof(bool),
			typeof(Loading),
			new UIPropertyMetadata(false, IsStartChanged));

		/// <summary>
		/// Runs on each IsStart change. True gives Visible and false gives Collapsed, so a hidden
		/// overlay takes no layout space.
		/// </summary>
		static void IsStartChanged(DependencyObject target, DependencyPropertyChangedEventArgs e)
		{
			Loading loading = target as Loading;
			if (loading != null && e.NewValue != null)
			{
				var start = System.Convert.ToBoolean(e.NewValue);
				if (start)
				{
					loading.Visibility = Visibility.Visible;
				}
				else
				{
					loading.Visibility = Visibility.Collapsed;
				}
			}
		}

		private Storyboard sbLoading = null;
		private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			if (sbLoading != null)
			{
				// This reads the control's own Visibility, not e.NewValue, so the animation
				// follows what IsStartChanged last set.
				if (this.Visibility == System.Windows.Visibility.Visible)
				{
					sbLoading.Begin();
				}
				else
				{
					sbLoading.Stop();
				}
			}
		}
	}
}
