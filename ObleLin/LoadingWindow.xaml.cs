/*
 * Provides a loading overlay window, shown at a fixed 850 by 591 size, that callers on any thread
 * can show at a position, hide, resize or pin on top, with each change run through the window's
 * Dispatcher.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace ObleLin {
    /// <summary>
    /// LoadingWindow.xaml 的交互逻辑
    /// </summary>
    public partial class LoadingWindow : Window
    {
        public LoadingWindow()
        {
            InitializeComponent();
        }

        private void loadingHideButton_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            this.Visibility = Visibility.Hidden;
        }

        public void ShowLoading(double top, double left){
            // Invoke blocks the caller until the block has run on the UI thread.
            this.Dispatcher.Invoke(delegate () {
                this.Topmost = true;
                this.Top = top;
                this.Left = left;
                this.Width=850;
                this.Height=591;
                this.Visibility = Visibility.Visible;
                // Toggling Topmost around showing brings the window to the front without leaving
                // it pinned.
                this.Topmost = false;
            });
        }

        public void HideLoading(){
            this.Dispatcher.Invoke(delegate () {
                this.Visibility = Visibility.Hidden;
            });
        }

        public void SetSize(double width ,double height){
            this.Dispatcher.Invoke(delegate () {
                this.Width = width;
                this.Height = height;
            });
        }
        public void SetTopMost(Boolean isTopMost){
            this.Dispatcher.Invoke(delegate () {
                this.Topmost = isTopMost;
            });
        }
    }
}
