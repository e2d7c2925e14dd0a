/*
 * Builds the recordings list. Init clears the panel, reads all records from App.RecordService and
 * sorts them by RecordDateTime. It then adds one VideoInfoControl per calendar day, with a
 * VideoInfoItemControl for each record of that day. The owning MainWindow comes from Tag, which
 * must hold it before Init runs, and that window's delete-finished event rebuilds the whole list
 * behind a loading box.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ObleLin.Models.Response;

namespace ObleLin.Controls
{
    /// <summary>
    /// VideoFileListControl.xaml 的交互逻辑
    /// </summary>
    public partial class VideoFileListControl : UserControl,IControlBase
    {
        public VideoFileListControl()
        {
            BizDebugger.Instance.Debug("Start init VideoFileListControl");
            InitializeComponent();
        }

        MainWindow mainWindow
        {
            get
            {
                return this.Tag as MainWindow;
            }
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        public void Init()
        {
            this.videoInfoContainer.Children.Clear();
            // Removing the handler before adding it keeps a single subscription however often Init
            // runs.
            mainWindow.DelVideoFileFinished -= MainWindow_DelVideoFileFinished;
            mainWindow.DelVideoFileFinished += MainWindow_DelVideoFileFinished;

            var allRecords = App.RecordService.GetAllRecords();
            if (allRecords.Any())
            {
                DateTime? lastDateTime = null;
                VideoInfoControl currentVideoContainer = null;
                VideoInfoItemControl currentVideoItemContainer = null;
                foreach (var item in allRecords.OrderBy(g => g.RecordDateTime))
                {
                    // Since records are sorted, a new day group starts whenever the date changes:
                    // two records on one day and one on the next give two groups, holding two
                    // items and one item.
                    if (!lastDateTime.HasValue || (lastDateTime.HasValue && lastDateTime.Value.Date != item.RecordDateTime.Date))
                    {
                        lastDateTime = item.RecordDateTime.Date;
                        currentVideoContainer = new VideoInfoControl();
                        currentVideoContainer.GroupDate = item.RecordDateTime.Date;
                        videoInfoContainer.Children.Add(currentVideoContainer);
                    }

                    currentVideoItemContainer = new VideoInfoItemControl()
                    {
                        FileName = item.RecordName,
                        FullName = item.RecordPath,
                        TimeDescription = item.RecordTime,
                        CreateDateTime = item.CreateTime,
                        MeetingId=item.MeetingId,
                        MainWindow = this.mainWindow
                    };
                    currentVideoContainer.VideoInfoItemContainer.Children.Add(currentVideoItemContainer);

                    // Hidden once any record is added, and shown only when the service returns no
                    // records.
                    this.NoFilesContainer.Visibility = Visibility.Collapsed;
                }
            }
            else
            {
                this.NoFilesContainer.Visibility = Visibility.Visible;
            }
        }

        private void MainWindow_DelVideoFileFinished()
        {
            mainWindow.ShowLoadingBox();
            this.Init();
            mainWindow.HideLoadingBox();
        }
    }
}
