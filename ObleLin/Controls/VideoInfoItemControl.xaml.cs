/*
 * A WPF list item that shows one recorded video file's details through dependency properties and
 * offers actions on that file. Hovering the border toggles IsActive, which a MultiBinding combines
 * with AvatarName through MenuItemAvatarConverter to paint the avatar background. A popup menu
 * routes button clicks by tag to open the folder, play the audio or confirm deletion, and a
 * double-click plays the video. Each action works on FullName and reports through the MainWindow
 * property, which the owner must assign before any handler runs.
 */
using ObleLin.Converters;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace ObleLin.Controls
{
    /// <summary>
    /// VideoInfoItemControl.xaml 的交互逻辑
    /// </summary>
    public partial class VideoInfoItemControl : UserControl
    {
        /// <summary>
        /// Every string property defaults to an empty string and IsActive to false, so an unset
        /// item shows blank text rather than null.
        /// </summary>
        public static readonly DependencyProperty FileNameProperty =
           DependencyProperty.Register("FileName", typeof(string), typeof(VideoInfoItemControl), new PropertyMetadata(""));
        public static readonly DependencyProperty CreateDateTimeProperty =
           DependencyProperty.Register("CreateDateTime", typeof(string), typeof(VideoInfoItemControl), new PropertyMetadata(""));
        public static readonly DependencyProperty MeetingIdProperty =
           DependencyProperty.Register("MeetingId", typeof(string), typeof(VideoInfoItemControl), new PropertyMetadata(""));
        public static readonly DependencyProperty FullNameProperty =
           DependencyProperty.Register("FullName", typeof(string), typeof(VideoInfoItemControl), new PropertyMetadata(""));
        public static readonly DependencyProperty TimeDescriptionProperty =
           DependencyProperty.Register("TimeDescription", typeof(string), typeof(VideoInfoItemControl), new PropertyMetadata(""));
        public static readonly DependencyProperty AvatarNameProperty =
           DependencyProperty.Register("AvatarName", typeof(string), typeof(VideoInfoItemControl), new PropertyMetadata(""));
        public static readonly DependencyProperty IsActiveProperty =
           DependencyProperty.Register("IsActive", typeof(bool), typeof(VideoInfoItemControl), new PropertyMetadata(false));

        public VideoInfoItemControl()
        {
            BizDebugger.Instance.Debug("Start init VideoInfoItemControl");
            InitializeComponent();
            // Set before the binding is built, so the converter's first evaluation receives this
            // icon name together with IsActive false.
            AvatarName = "NewVideoFileIcon";

            // The converter receives the values in the order they are added, AvatarName first and
            // IsActive second, so reordering the Adds changes its input.
            var binding = new MultiBinding();
            var nameBinding = new Binding("AvatarName") { Source = this };
            var activeBinding = new Binding("IsActive") { Source = this };
            binding.Bindings.Add(nameBinding);
            binding.Bindings.Add(activeBinding);
            binding.Converter = new MenuItemAvatarConverter();

            // Background is re-evaluated whenever either source property changes, so the mouse
            // handlers below swap the avatar just by setting IsActive.
            avatar.SetBinding(Border.BackgroundProperty, binding);
        }

        public string FileName
        {
            get { return (string)GetValue(FileNameProperty); }
            set { SetValue(FileNameProperty, value); }
        }
        public string CreateDateTime
        {
            get { return (string)GetValue(CreateDateTimeProperty); }
            set { SetValue(CreateDateTimeProperty, value); }
        }
        public string MeetingId
        {
            get { return (string)GetValue(MeetingIdProperty); }
            set { SetValue(MeetingIdProperty, value); }
        }
        public string FullName
        {
            get { return (string)GetValue(FullNameProperty); }
            set { SetValue(FullNameProperty, value); }
        }
        public string TimeDescription
        {
            get { return (string)GetValue(TimeDescriptionProperty); }
            set { SetValue(TimeDescriptionProperty, value); }
        }
        public string AvatarName
        {
            get { return (string)GetValue(AvatarNameProperty); }
            set { SetValue(AvatarNameProperty, value); }
        }

        public bool IsActive
        {
            get { return (bool)GetValue(IsActiveProperty); }
            set { SetValue(IsActiveProperty, value); }
        }

        /// <summary>
        /// Hover state drives the avatar through the MultiBinding set up in the constructor.
        /// </summary>
        private void Border_MouseEnter(object sender, MouseEventArgs e)
        {
            IsActive = true;
        }

        private void Border_MouseLeave(object sender, MouseEventArgs e)
        {
            IsActive = false;
        }

        /// <summary>
        /// The popup is closed again only by the soundOnly failure and del branches below.
        /// </summary>
        private void moreButtonPanel_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            contextMenuPopup.IsOpen = true;
        }

        public MainWindow MainWindow { get; set; }

        private void contextMenuButton_Click(object sender, RoutedEventArgs e)
        {
            // The loading box is shown before the tag dispatch and hidden after the switch.
            MainWindow.ShowLoadingBox();
            if (e.OriginalSource is Button item)
            {
                // The button's Tag names the menu entry; a tag matching no case leaves the switch
                // without doing anything.
                var tag = item.Tag.ToString();
                switch (tag)
                {
                    case "openDir":
                        // Any exception from OpenFolder is caught and shown as a message, and the
                        // popup stays open in this branch.
                        try
                        {
                            App.RecordService.OpenFolder(FullName);
                        }
                        catch
                        {
                            this.MainWindow.ShowMessageBox(this.FindResource("FailedOpenFolder").ToString(), "");
                        }

                        break;
                    case "soundOnly":
                        // A false result from PlayVoice closes the popup before the not-found
                        // message appears.
                        if (!App.RecordService.PlayVoice(FullName))
                        {
                            contextMenuPopup.IsOpen = false;
                            this.MainWindow.ShowMessageBox(this.FindResource("videoList_fileNotFound").ToString(), "");
                        }
                        break;
                    case "del":
                        contextMenuPopup.IsOpen = false;
                        // Deletion itself is left to MainWindow's confirmation flow, which
                        // receives the full path.
                        MainWindow.ShowDelVideoFileConfirm(FullName);
                        break;
                }
            }
            MainWindow.HideLoadingBox();
        }

        private void userControl_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // A false result from PlayVideo is reported with the same not-found message as the
            // audio-only action.
            if (!App.RecordService.PlayVideo(FullName))
            {
                this.MainWindow.ShowMessageBox(this.FindResource("videoList_fileNotFound").ToString(), "");
            }
        }
    }
}
