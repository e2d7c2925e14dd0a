/*
 * Lists and manages meeting recordings kept as subfolders of RecordFiles under the application
 * path. Each subfolder name is split on spaces: the first two parts, the middle parts and the last
 * part are read separately, and the last part is the meeting id. The playback length comes from
 * the Windows Shell details of meetingrec_0.mp4. Other methods open, play or recursively delete a
 * recording folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using ObleLin.Models.Response;
using Shell32;
using System.Collections.Concurrent;

namespace ObleLin.ServiceLogic
{
    public class RecordService
    {
        /// <summary>
        /// 获得视频列表
        /// </summary>
        /// <returns></returns>
        public List<RecordDataModel> GetAllRecords()
        {
            // GetDirectories throws if the RecordFiles folder does not exist. Each subfolder
            // becomes one record, and RecordTime is null when the length cannot be read.
            List<RecordDataModel> lstRecords = new List<RecordDataModel>();
            var recordPath = Path.Combine(BizVCInitTask.AppPath, "RecordFiles");
            DirectoryInfo folder = new DirectoryInfo(recordPath);
            var dirs = folder.GetDirectories();
            foreach (var dir in dirs)
            {
                lstRecords.Add(new RecordDataModel
                {
                    RecordDate = dir.CreationTime.ToString("yyyy-MM-dd"),
                    RecordName =GetName(dir.Name),
                    MeetingId =GetMeetingId(dir.Name),
                    CreateTime = dir.CreationTime.ToString("yyyy-MM-dd HH:mm:ss"),
                    RecordPath = dir.FullName,
                    RecordTime= GetMediaTimeLen(Path.Combine(dir.FullName, "meetingrec_0.mp4")),
                    RecordDateTime= dir.CreationTime
                });
            }
            return lstRecords;
        }

        /// <summary>
        /// 获得名称
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string GetName(string name)
        {
            // For "d t Weekly sync 123" the loop joins parts 2 through the one before last, giving
            // "Weekly sync " with a trailing space. A name with fewer than four parts gives "".
            var dirNames = name.Split(' ');
            string title = string.Empty;
            if (dirNames != null)
            {
                for (int i = 2; i < dirNames.Length - 1; i++)
                {
                    title += dirNames[i] + " ";
                }

                return title;
            }
            return name;
        }

        /// <summary>
        /// 拆分 录制文件
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string GetMeetingId(string name)
        {
            var dirNames = name.Split(' ');
            if (dirNames != null)
            {
                return dirNames.LastOrDefault();
            }
            return "";
        }

        /// <summary>
        /// 获得录制时间
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string GetDateTime(string name)
        {
            var dirNames = name.Split(' ');
            if (dirNames != null)
            {
                // Expects at least two space-separated parts; a single-part name throws
                // IndexOutOfRangeException.
                return dirNames[0] + " " + dirNames[1];
            }
            return "";
        }

        /// <summary>
        /// 获取媒体文件时长
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static string GetMediaTimeLen(string path)
        {
            try
            {
                // The path is split at the last backslash. Without one, Substring throws, and the
                // catch turns that into null.
                string file = path.Substring(path.LastIndexOf("\\") + 1);
                Shell _shell = new Shell();
                Folder folder = _shell.NameSpace(path.Substring(0, path.LastIndexOf("\\")));
                FolderItem folderItem = folder.ParseName(file);
                //[0]大小、[1]文件类型、[2]修改时间
                //[3]创建时间、[4]最后访问时间、[5]属性、
                //[21]播放时间、[n]其他
                //[27]也是时间
                if (Environment.OSVersion.Version.Major >= 6)// vista or Windows7
                {
                    return folder.GetDetailsOf(folderItem, 27);
                }
                else // xp win2003
                {
                    return folder.GetDetailsOf(folderItem, 21);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }


        /// <summary>
        /// 查看文件夹
        /// </summary>
        /// <param name="folderPath"></param>
        public void OpenFolder(string folderPath)
        {
            // Quotes are removed and then the whole path is wrapped in quotes, so a path with
            // spaces reaches explorer as one argument. A null path becomes "".
            System.Diagnostics.Process.Start("explorer.exe", "\"" + (folderPath ?? string.Empty).Replace("\"", string.Empty) + "\"");
        }


        public bool PlayVideo(string folderPath)
        {
            var filePath = Path.Combine(folderPath, "meetingrec_0.mp4");
            if (File.Exists(filePath))
            {
                // Starting a file path opens it with the application associated with its type. A
                // missing file gives false instead.
                System.Diagnostics.Process.Start(filePath);
                return true;
            }
            return false;
        }

        public bool PlayVoice(string folderPath)
        {
            var filePath = Path.Combine(folderPath, "audio_only.m4a");
            if (File.Exists(filePath))
            {
                System.Diagnostics.Process.Start(filePath);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 删除文件
        /// </summary>
        /// <param name="folderPath"></param>
        public void DeleteRecord(string folderPath)
        {
            // A missing folder is ignored. Otherwise, files go first, then subfolders recursively,
            // then the now-empty folder.
            if (!Directory.Exists(folderPath))
            {
                return;
            }
            DirectoryInfo dirinfo = new DirectoryInfo(folderPath);
            FileInfo[] fileinfo = dirinfo.GetFiles();
            try
            {
                foreach (FileInfo file in fileinfo)
                {
                    File.Delete(file.FullName);
                }
                if (dirinfo.GetDirectories().Length != 0)
                {
                    foreach (DirectoryInfo detailpath in dirinfo.GetDirectories())
                    {
                        DeleteRecord(dirinfo.ToString() + "\\" + detailpath.ToString());
                    }
                }
                Directory.Delete(folderPath);
            }
            catch (Exception)
            {
                // Any failure, including one rethrown from a nested call, surfaces as
                // DravaVoUIBizException("videoList_fileCannotAccess"). Files deleted before the
                // failure stay deleted.
                throw new DravaVoUIBizException("videoList_fileCannotAccess");
            }
        }
    }
}
