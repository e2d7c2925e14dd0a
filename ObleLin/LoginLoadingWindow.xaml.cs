/*
 * Provides a smaller loading overlay, shown at a fixed 650 by 405 size, that callers on any thread
 * can show, hide, resize, pin on top or move; every public method marshals its changes onto the
 * window's UI thread through Dispatcher.Invoke.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace ObleLin {
    /// <summary>
    /// LoginLoadingWindow.xaml 的交互逻辑
    /// </summary>
    public partial class LoginLoadingWindow : Window {
        public LoginLoadingWindow() {
            InitializeComponent();
        }

        /// <summary>
        /// Clicking the hide button only hides the window, so the same instance stays available for
        /// a later ShowLoading.
        /// </summary>
        private void loadingHideButton_MouseLeftButtonUp(object sender, MouseButtonEventArgs e) {
            this.Visibility = Visibility.Hidden;
        }
        public void ShowLoading(double top, double left) {
            this.Dispatcher.Invoke(delegate () {
                this.Topmost = true;
                this.Top = top;
                this.Left = left;
                this.Width = 650;
                this.Height = 405;
                this.Visibility = Visibility.Visible;
                this.Topmost = false;
            });
        }
        public void HideLoading() {
            this.Dispatcher.Invoke(delegate () {
                this.Visibility = Visibility.Hidden;
            });
        }
        public void SetSize(double width, double height) {
            this.Dispatcher.Invoke(delegate () {
                this.Width = width;
                this.Height = height;
            });
        }
        public void SetTopMost(Boolean isTopMost) {
            this.Dispatcher.Invoke(delegate () {
                this.Topmost = isTopMost;
            });
        }
        /// <summary>
        /// Moves the window without changing its size, visibility or Topmost state.
        /// </summary>
        public void SetLocation(double top,double left) {
            this.Dispatcher.Invoke(delegate () {
                this.Top = top;
                this.Left = left;
            });
        }
    }
}
