/*
 * A WPF control for booking a new conference or editing an existing one. For shared accounts it
 * either shows a room search list or, when the TimeLine setting is "0", goes straight to the
 * details form; exclusive accounts always use the form with their private room. Init resets the
 * control to add-new state, marks the current month's meeting days on the calendar in the
 * background and, for shared accounts, loads the room list. Choosing a room, an existing
 * appointment or a recommended time fills ConfInfo and the time inputs. okBtn_Click validates the
 * form, calls the conference service and hands invitation details to the MainWindow held in Tag.
 * Work done on other threads, such as time zone polling, participant counts and month
 * appointments, is posted back through the Dispatcher.
 */
using ObleLin.Controls;
using ObleLin.Models.Response;
using ObleLin.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace ObleLin
{
	public partial class AppointmentControl: UserControl, ObleLin.Controls.IControlBase
	{
		/// <summary>
		/// Selects the form's mode; the ControlStatus setter applies it by changing the OK button
		/// text and, for Edit, hiding or locking parts of the form.
		/// </summary>
		public enum AppointmentControlStatus
		{
			AddNew,
			Edit
		}
		/// <summary>
		/// New controls start in AddNew; Init sets AddNew again on every full reset.
		/// </summary>
		public static readonly DependencyProperty ControlStatusProperty = DependencyProperty.
			Register("ControlStatus", typeof(AppointmentControlStatus), typeof(AppointmentControl),
			new PropertyMetadata(AppointmentControlStatus.AddNew));
		public static readonly DependencyProperty SelectedMeetingRoomProperty = DependencyProperty.
			Register("SelectedMeetingRoom", typeof(MeetingRoom), typeof(AppointmentControl), new PropertyMetadata(null));

		/// <summary>
		/// The default is one AppointmentDetails object created with the metadata, so any instance
		/// that has not yet assigned ConfInfo reads that same object; Init, MeetingBtn_Click and
		/// room selection each assign a new one.
		/// </summary>
		public static readonly DependencyProperty confInfoProperty = DependencyProperty.
			Register("ConfInfo", typeof(AppointmentDetails),
			typeof(AppointmentControl), new PropertyMetadata(new AppointmentDetails()));

		/// <summary>
		/// The default is computed once, when the type's static fields are initialised, from the
		/// time at that moment.
		/// </summary>
		public static readonly DependencyProperty SelectedDateProperty = DependencyProperty.
			Register("SelectedDate", typeof(DateTime), typeof(AppointmentControl), 
			new PropertyMetadata(App.GetMeetingBaseDate(DateTime.Now)));

		public static string MeetingTheme = null;
		private ImageBrush searchNormal;
		private ImageBrush searchActive;
		/// <summary>
		/// Start time of the appointment loaded by SetAppointmentInfo; okBtn_Click puts it back
		/// into timeInput when a modify call fails.
		/// </summary>
		private DateTime meetingStartTime;

		/// <summary>
		/// Builds the label from the standard name plus the display name up to and including the
		/// first ')', with UTC replaced by GMT. For example, "W. Europe Standard Time" and
		/// "(UTC+01:00) Amsterdam, Berlin" give "W. Europe Standard Time (GMT+01:00)". If the
		/// display name has no ')', IndexOf returns -1, the substring is empty and only the
		/// standard name and a space remain.
		/// </summary>
		private void RefreshTimeZone()
		{
			// Clears the cached zone data so TimeZoneInfo.Local is read again and reflects a zone
			// the user has just changed.
			TimeZoneInfo.ClearCachedData();
			var newName = TimeZoneInfo.Local.StandardName + " " + TimeZoneInfo.Local.DisplayName.Substring(0, TimeZoneInfo.Local.DisplayName.IndexOf(')') + 1);
			newName = newName.Replace("UTC", "GMT");
			this.timeZoneInfo.Text = newName;
		}

		/// <summary>
		/// Fills the duration and search pickers, starts the time zone watcher and begins the
		/// asynchronous participant load. Init later sets which panels are visible and what the
		/// form holds.
		/// </summary>
		public AppointmentControl()
		{
			BizDebugger.Instance.Debug("Start init AppointmentControl");
			InitializeComponent();           
			// Icons for the search button's normal and selected states, loaded as pack resources
			// from the application assembly.
			this.searchNormal = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/华万Video;component/images/icon-search.png")));
			this.searchActive = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/华万Video;component/images/icon-search-selected.png")));
			// Started before the pickers are filled; the thread's updates run on the UI thread
			// only when the dispatcher is idle.
			AutoRefreshTimeZone();
			
			// Hour choices 0 to 23 for both the meeting duration and the search duration.
			for (int i = 0; i < 24; i++)
			{
				this.hourInput.AddItem(i);
				this.searchHour.AddItem(i);
			}
			// Index 1 holds the value 1, so a room search defaults to a one-hour duration.
			this.searchHour.SelectItemIndex(1);

			// Minute choices are 0, 15, 30 and 45.
			for (int i = 0; i < 4; i++)
			{
				this.minInput.AddItem(i * 15);
				this.searchMin.AddItem(i * 15);
			}
			this.searchMin.SelectItemIndex(0);
			// Fills the participant count picker in the background; see SetConfParticipantNum.
			SetConfParticipantNum();
			// Clipboard pastes into the host password box go through PasteHandler, which cancels
			// anything that is not purely letters and digits.
			DataObject.AddPastingHandler(txtHostPassword, new DataObjectPastingEventHandler(PasteHandler));
		}

		/// <summary>
		/// Opens the system time zone dialog. After a change, the watcher thread updates the label
		/// within about a second.
		/// </summary>
		private void timeZoneInfo_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			App.ConferenceService.DisplaySystemTimeZoneDialog();
		}

		delegate void DelegateSetNewestTimeZone();

		/// <summary>
		/// 周期性刷新时区
		/// </summary>
		private void AutoRefreshTimeZone()
		{
			// Polls forever, once a second. Invoke blocks the thread until the label check has run
			// on the UI thread at SystemIdle priority. IsBackground lets the process exit without
			// stopping the loop.
			Thread tzw = new Thread(() =>
			{
				while (true)
				{
					Dispatcher.Invoke(DispatcherPriority.SystemIdle
						, new DelegateSetNewestTimeZone(() =>
						{
							TimeZoneInfo.ClearCachedData();
							var newName = TimeZoneInfo.Local.StandardName + " " + TimeZoneInfo.Local.DisplayName.Substring(0, TimeZoneInfo.Local.DisplayName.IndexOf(')') + 1);
							newName = newName.Replace("UTC", "GMT");
							// Assigns only when the text differs, so the idle-priority callback
							// does nothing in most ticks.
							if (newName != this.timeZoneInfo.Text)
							{
								this.timeZoneInfo.Text = newName;
							}
						}));

					Thread.Sleep(1000);
				}
			});
			// Naming the thread makes it easy to find in a debugger's thread list.
			tzw.Name = "TimeZoneWatcherThread";
			tzw.IsBackground = true;
			tzw.Start();
		}

		/// <summary>
		/// Resets the control to add-new state and loads fresh data. When ignoreInit is true, the
		/// reset is skipped once: only the cycle checkbox is disabled and the flag is cleared.
		/// </summary>
		public void Init()
		{
			BizDebugger debugger = new BizDebugger("AppointmentControl.Init");

			if (!this.ignoreInit)
			{
				cbxIsCycle.IsEnabled = true;
				this.meetingCalendar.Visibility = Visibility.Visible;
				this.setEnabled(true);//设置会议主体界面的控件属性(可用或者禁用)
				// The start time comes from the calendar's CurrentDate and the duration inputs go
				// back to 0 h 0 min.
				DateTime sp = this.meetingCalendar.CurrentDate;
				this.timeInput.SetTime(sp);//设置 开始时间和结束时间
				this.hourInput.SelectItemIndex(0);
				this.minInput.SelectItemIndex(0);

				if (App.AccountType == AccountType.Shared)
				{
					// AppSettings returns null for a missing key, and null is not "0", so an unset
					// TimeLine takes the room-list branch.
					if (System.Configuration.ConfigurationManager.AppSettings["TimeLine"] == "0")
					{
						this.roomInfoContainer.Visibility
							= this.searchContainer.Visibility
							= this.meetingRoomList.Visibility
							= Visibility.Collapsed;
						this.meetingInfoContainer.Visibility = Visibility.Visible;
						this.returnToMeetingRoomListBtn.Visibility = Visibility.Collapsed;
						this.cbxIsCycle.Visibility = Visibility.Collapsed;
						SetConfParticipantNum();
						confParticipantGrid.Visibility = Visibility.Visible;
						immediatelyGrid.Visibility = Visibility.Visible;
					}
					else
					{
						this.meetingRoomList.Visibility = Visibility.Visible;
						this.meetingInfoContainer.Visibility = Visibility.Collapsed;
						this.returnToMeetingRoomListBtn.Visibility = Visibility.Visible;
						this.cbxIsCycle.Visibility = Visibility.Collapsed;

						//设置默认的搜索条件
						this.searchHour.SelectItemIndex(1);
						this.searchMin.SelectItemIndex(0);
						this.searchContainer.Visibility = Visibility.Visible;

						// The search participant list is only filled while it is empty, so
						// repeated Init calls do not add the "no limit" entry or the fetched
						// counts again.
						if (searchParticipantNum.numberList.Items.Count == 0)
						{
							meetingRoomList.Visibility = Visibility.Visible;
							// The "no limit" entry carries the value 0, which SearchMeetingRooms
							// passes on as the participant count.
							searchParticipantNum.AddItem(this.FindResource("appointment_noLimit").ToString(), 0);

							#region 异步加载人数限制

							// Runs on a pool thread so the service call does not block the UI.
							// Each count is posted to the UI thread with BeginInvoke because the
							// combo box belongs to it. A null or empty result adds nothing.
							Action<object> action = (object theControl) =>
							{
								NumberComboBoxControl comboxControl = theControl as NumberComboBoxControl;
								RoomNumParties pMemberNumLists = App.ConferenceService.GetRoomNumParties();
								if (pMemberNumLists != null && pMemberNumLists.NumParties != null && pMemberNumLists.NumParties.Any())
								{
									Action<int> addpm = (int parties) =>
									{
										if (comboxControl != null)
											comboxControl.AddItem(parties, parties);
									};
									foreach (int pm in pMemberNumLists.NumParties)
									{
										this.Dispatcher.BeginInvoke(addpm, pm);
									}
								}
							};
							// Selecting "no limit" happens before the task starts, so the default
							// does not depend on when the fetched counts arrive.
							searchParticipantNum.SelectItemIndex(0);
							Task.Factory.StartNew(action, searchParticipantNum);
							#endregion
						}
					}
				}
				else if (App.AccountType == AccountType.Exclusive)
				{
					this.roomInfoContainer.Visibility
						 = this.searchContainer.Visibility
						 = this.meetingRoomList.Visibility
						 = Visibility.Collapsed;
					this.meetingInfoContainer.Visibility = Visibility.Visible;
				}
				debugger.Debug("Finished the 1st step");
				// Setting AddNew also sets the OK text, unchecks the host password option and
				// hides its box.
				ControlStatus = AppointmentControlStatus.AddNew;
				// A new details object gets the default name (nickname plus suffix) through the
				// ConfInfo setter.
				ConfInfo = new AppointmentDetails();
				debugger.Debug("Finished room list loading");
				// ClearSearch reads meetingCalendar.SelectedDate before the next call moves the
				// calendar to now.
				ClearSearch();
				this.meetingCalendar.SetSelectedDateByOtherEvent(DateTime.Now);
				debugger.Debug("Finished SetSelectedDateByOtherEvent");
				// Calendar marks for the month load asynchronously; for shared accounts
				// GetMeetingList also resets the search fields or the details panel first.
				GetMeetingList(this.meetingCalendar.SelectedDate);
				debugger.Debug("Finished GetMeetingList");
				if (App.AccountType == AccountType.Shared)
				{
					// The first room load uses no duration or participant filter; see
					// InitMeetingRooms.
					InitMeetingRooms(this.meetingCalendar.SelectedDate);
				}

				this.datePicker.SetDate(this.meetingCalendar.SelectedDate);
				debugger.Debug("Finished SetDate");
            }
			else {
				// The skipped reset leaves whatever the caller set, but repeat bookings cannot be
				// switched on in that state.
				cbxIsCycle.IsEnabled = false;
				this.ignoreInit = false;
			}
			// Runs whether or not the reset was skipped. For exclusive accounts the
			// SelectedMeetingRoom setter only stores the room.
			if (App.AccountType == AccountType.Exclusive)
				this.SelectedMeetingRoom = App.PrivateMeetingRoom;

			debugger.Debug("Finished All");
		}

		/// <summary>
		/// Edit calls setEnabled(false) and shows the update text. AddNew restores the OK text and
		/// clears the host password option but does not call setEnabled(true); Init does that
		/// before setting AddNew.
		/// </summary>
		public AppointmentControlStatus ControlStatus
		{
			get { return (AppointmentControlStatus)GetValue(ControlStatusProperty); }
			set {
				SetValue(ControlStatusProperty, value);
				switch (value)
				{
					case AppointmentControlStatus.Edit:
						this.setEnabled(false);
						okBtn.Content = this.FindResource("appointment_update").ToString();
						break;
					case AppointmentControlStatus.AddNew:
					default:
						okBtn.Content = this.FindResource("appointment_OK").ToString();
						hostPassword.IsChecked = false;
						// The handler reads only hostPassword.IsChecked, so calling it with nulls
						// forces the password box hidden even when IsChecked was already false and
						// no Unchecked event fired.
						hostPassword_Checked(null, null);
						break;
				}
			}
		}

		#region Get Meeting List
		/// <summary>
		/// Fetches the current user's conferences for the whole month of date and maps each one to
		/// an Appointment whose EndTime is StartTime plus Duration minutes.
		/// </summary>
		private List<Appointment> GetAppointmentListForCurrentUser(DateTime date)
		{
			var result = new List<Appointment>();
			// For any day in February 2024 the range runs from 1 Feb 00:00:00 to 29 Feb 23:59:59,
			// because DaysInMonth gives the last day of the month.
			DateTime dateFrom = new DateTime(date.Year, date.Month, 1);
			DateTime dateTo = new DateTime(date.Year, date.Month, DateTime.DaysInMonth(date.Year, date.Month), 23, 59, 59);
			var appointments = App.ConferenceService.GetConfsByLoginNameAndTime(dateFrom, dateTo);
			foreach (var item in appointments)
			{
				var confInfo = new Appointment()
				{
					StartTime = item.StartTime,
					EndTime = item.StartTime.AddMinutes(item.Duration),
					MeetingNumber = item.MeetingNumber,
					ConfName = item.ConfName,
					HostName=item.HostName,
					TToken=item.TToken,
					TUserID=item.TUserID
				};
				result.Add(confInfo);
			}

			return result;
		}

		/// <summary>
		/// Refreshes the calendar's meeting-day marks for the month of date. For shared accounts it
		/// first resets the search fields when the room list is visible, or the details panel
		/// otherwise.
		/// </summary>
		private void GetMeetingList(DateTime date, bool clearTimePicker = true)
		{
			if (App.AccountType == AccountType.Exclusive)
			{
			}
			else if (App.AccountType == AccountType.Shared)
			{
				if (this.meetingRoomList.Visibility == Visibility.Visible)
				{
					ClearSearch();
				}
				else
				{
					ResetDetailsUI();
				}
			}

			// The service call runs on a pool thread, and the result is handed back to the UI
			// thread because AppointmentDates belongs to the calendar control.
			Action action = new Action(() =>
				{
					List<Appointment> result = GetAppointmentListForCurrentUser(date);
					this.Dispatcher.BeginInvoke(new Action<List<Appointment>>((appointmentsForCalendar) =>
						{
							// Grouping by StartTime.Date gives one key per day. For example, three
							// meetings on the 5th and one on the 9th produce two marked dates.
							var appointmentsByDay = from a in appointmentsForCalendar
												  group a by a.StartTime.Date;
							this.meetingCalendar.AppointmentDates = new ObservableCollection<DateTime>(appointmentsByDay.Select(g => g.Key));
						}), result);
				});
			Task.Factory.StartNew(action);
		}
		#endregion
		/// <summary>
		/// Selects the email invitation option, scrolls the form to the top and sets the date
		/// picker's earliest date to now.
		/// </summary>
		void ResetDetailsUI()
		{
			this.useEmailClient.IsChecked = true;
			this.scrollView.ScrollToTop();
			this.datePicker.SetStartDate(DateTime.Now);
		}

		/// <summary>
		/// A null sender means a calendar handler called this, and rooms are reloaded without
		/// filters. A real click runs the filtered search. The loading box wraps the synchronous
		/// call.
		/// </summary>
		private void searchBtn_Click(object sender, RoutedEventArgs e)
		{
			MainWindow main = (MainWindow)this.Tag;
			main.ShowLoadingBox();
			// Calendar handlers pass null here, which is how this branch tells them apart from a
			// button click.
			if (sender != null)
				SearchMeetingRooms(this.meetingCalendar.SelectedDate);
			else
				InitMeetingRooms(this.meetingCalendar.SelectedDate);
			main.HideLoadingBox();
		}

		/// <summary>
		/// Combines the selected date with the hour and minute of searchStartTime. For example, 10
		/// Mar with 14:30 gives 10 Mar 14:30:00.
		/// </summary>
		private List<Appointment> InitMeetingRooms(DateTime date)
		{
			List<Appointment> result = null;

			DateTime start = date;
			// For today, DateTime.Now.Day equals date.Day, so both branches build the same date at
			// the search start time.
			if (start.Date == DateTime.Now.Date)
			{
				start = new DateTime(date.Date.Year, date.Date.Month, DateTime.Now.Day, this.searchStartTime.SelectedTime.Hour, this.searchStartTime.SelectedTime.Minute, 0);
			}
			else
			{
				start = new DateTime(date.Date.Year, date.Date.Month, date.Date.Day, this.searchStartTime.SelectedTime.Hour, this.searchStartTime.SelectedTime.Minute, 0);
			}
			// Passes the computed start first and DateTime.MinValue, -1, -1 for the rest. The
			// filtered search instead passes the date, start, duration and participant count.
			result = this.meetingRoomList.SearchMeetingRooms(start, DateTime.MinValue, -1, -1);
			return result;
		}

		/// <summary>
		/// Same start computation as InitMeetingRooms, but adds the duration and participant
		/// filters from the search panel.
		/// </summary>
		private List<Appointment> SearchMeetingRooms(DateTime date)
		{
			var debugger = new BizDebugger("AppointmentControl.SearchMeetingRooms");
			List<Appointment> result = null;
			DateTime start = DateTime.Now;
			if (date.Date == DateTime.Now.Date)
			{
				start = new DateTime(date.Date.Year, date.Date.Month, DateTime.Now.Day, this.searchStartTime.SelectedTime.Hour, this.searchStartTime.SelectedTime.Minute, 0);
			}
			else
			{
				start = new DateTime(date.Date.Year, date.Date.Month, date.Date.Day, this.searchStartTime.SelectedTime.Hour, this.searchStartTime.SelectedTime.Minute, 0);
			}
			// Duration in minutes: 1 hour and 15 minutes gives 1 * 60 + 15 = 75.
			int duration = this.searchHour.SelectedNumber * 60 + this.searchMin.SelectedNumber;
			debugger.Debug("start populate meeting rooms");
			// The participant count is 0 when "no limit" is selected.
			result = this.meetingRoomList.SearchMeetingRooms(date,start, duration, this.searchParticipantNum.SelectedNumber);
			debugger.Debug("finished populate meeting rooms");
			return result;
		}

		/// <summary>
		/// When the room list is visible, regenerates the time slots in each room item's picker for
		/// the selected date. Children of any other type are skipped.
		/// </summary>
		private void SetMeetingRoomListStartTime()
		{
			if (this.meetingRoomList.Visibility == Visibility.Visible)
			{
				foreach (var child in this.meetingRoomList.meetingList.Children)
				{
					if (child is MeetingItemControl)
					{
						((MeetingItemControl)child).timePicker.GenerateTimes(this.meetingCalendar.SelectedDate, true);
					}
				}
			}
		}

		/// <summary>
		/// On a new calendar date: refreshes the month marks, reloads rooms without filters if the
		/// list is visible, then puts the date into the details form with a zero duration.
		/// </summary>
		private void meetingCalendar_SelectedDateChanged(DateTime obj)
		{
			MainWindow main = (MainWindow)this.Tag;
			main.ShowLoadingBox();
			GetMeetingList(this.meetingCalendar.SelectedDate);
			if (this.meetingRoomList.Visibility == Visibility.Visible)
			{
				searchBtn_Click(null, null);
				// The reload above uses the current searchStartTime; the search fields are reset
				// only afterwards.
				ClearSearch();
			}

			//每次选择新日期后也刷新详情栏中的DatetimePicker
			SelectedDate = obj;
			this.timeInput.SetTime(obj);//都得加载
			this.hourInput.SetNumber(0);
			this.minInput.SetNumber(0);

			ResetDetailsUI();


			main.HideLoadingBox();
		}

		/// <summary>
		/// Resets the search duration to 1 h 0 min and the search start to the selected time
		/// rounded up to the next half hour. For example, 10:05 becomes 10:30, 10:45 becomes 11:00
		/// and 10:00 stays as it is.
		/// </summary>
		void ClearSearch()
		{
			this.searchHour.SetNumber(1);
			this.searchMin.SetNumber(0);
			DateTime date = this.meetingCalendar.SelectedDate;
			// Minute 0 matches neither branch, so on-the-hour times keep their seconds.
			if (date.Minute > 0 && date.Minute <= 30)
			{
				date = new DateTime(date.Year, date.Month, date.Day, date.Hour, 30, 0);
			}
			else if (date.Minute > 30 && date.Minute <= 59)
			{
				// The hour is added before rebuilding, so 23:45 rolls over to 00:00 of the next
				// day.
				date = date.AddHours(1);
				date = new DateTime(date.Year, date.Month, date.Day, date.Hour, 0, 0);
			}
			this.searchStartTime.SetTime(date);
		}

		/// <summary>
		/// The same refresh as a date selection, plus syncing datePicker, without touching the
		/// details form.
		/// </summary>
		private void meetingCalendar_CalendarDateChanged()
		{
			MainWindow main = (MainWindow)this.Tag;
			main.ShowLoadingBox();
			this.GetMeetingList(this.meetingCalendar.SelectedDate);
			this.datePicker.SetDate(this.meetingCalendar.SelectedDate);
			if (this.meetingRoomList.Visibility == Visibility.Visible)
			{
				searchBtn_Click(null, null);
				ClearSearch();
			}
			main.HideLoadingBox();
		}

		/// <summary>
		/// Switches from the room list to the details form for the chosen room.
		/// </summary>
		private void meetingRoomList_MeetingRoomSelected(MeetingRoom room, List<DateTime> selectedPeriod, DateTime startTime)
		{
			this.searchContainer.Visibility = Visibility.Collapsed;
			this.meetingRoomList.Visibility = Visibility.Collapsed;
			this.meetingInfoContainer.Visibility = Visibility.Visible;
			// A new ConfInfo has to be in place before SelectedMeetingRoom is assigned, because
			// that setter writes RoomId into the current ConfInfo.
			this.ConfInfo = new AppointmentDetails();
			this.SelectedMeetingRoom = room;
			// Fetched synchronously, so these marks replace any that the room setter set from the
			// room's own appointments.
			var appointmentList = GetAppointmentListForCurrentUser(this.meetingCalendar.SelectedDate);
			var appointmentsByDay = from a in appointmentList
								  group a by a.StartTime.Date;
			this.meetingCalendar.AppointmentDates = new ObservableCollection<DateTime>(appointmentsByDay.Select(g => g.Key));
			ResetDetailsUI();
		}

		/// <summary>
		/// Returns from the form to the room list.
		/// </summary>
		private void returnToMeetingRoomListBtn_Click(object sender, RoutedEventArgs e)
		{
			MainWindow main = (MainWindow)this.Tag;
			main.ShowLoadingBox();
			this.meetingRoomList.Visibility = Visibility.Visible;
			this.searchContainer.Visibility = Visibility.Visible;
			this.meetingInfoContainer.Visibility = Visibility.Collapsed;
			// Re-applies the current date without firing the calendar's change events, so no extra
			// search or form reset runs.
			this.meetingCalendar.ResetSelectedDateWithoutEvent(this.meetingCalendar.SelectedDate);
			this.GetMeetingList(this.meetingCalendar.SelectedDate);
			main.HideLoadingBox();
		}

		public MeetingRoom SelectedMeetingRoom
		{
			get { return (MeetingRoom)GetValue(SelectedMeetingRoomProperty); }
			set {
				SetValue(SelectedMeetingRoomProperty, value);
				if (App.AccountType == AccountType.Shared)
				{
					// RoomId and the room line are written only for shared accounts, the ones that
					// pick a room. Calendar marks are replaced only when the room has appointments;
					// otherwise the previous marks stay.
					ConfInfo.RoomId = value.ID;
					// The room-info resource is a format string filled with the room name and seat
					// count.
					roomInfoText.Text = string.Format(FindResource("appointment_roomInfo").ToString(), value.Name, value.SeatNumber);
					if (value.AppointmentList != null && value.AppointmentList.Any())
					{
						var appointmentsByDay = from a in value.AppointmentList
											  group a by a.StartTime.Date;
						this.meetingCalendar.AppointmentDates = new ObservableCollection<DateTime>(appointmentsByDay.Select(g => g.Key));
					}
				}
			}
		}

		/// <summary>
		/// Gets or replaces the details of the conference being booked. An empty ConfName on the
		/// incoming object is replaced with the user's nickname plus a localized default suffix
		/// before the value is stored.
		/// </summary>
		public AppointmentDetails ConfInfo
		{
			get { return (AppointmentDetails)GetValue(confInfoProperty); }
			set {
				var oldValue = ConfInfo;

				// This changes the caller's object, not a copy.
				if (string.IsNullOrEmpty(value.ConfName))
				{
					var sn = this.FindResource("appointment_defaultMeetingName")?.ToString();
					value.ConfName = App.NickName + sn;
				}
				SetValue(confInfoProperty, value);

				// Also raises the change notification directly, with the value read before
				// SetValue as the old value.
				OnPropertyChanged(new DependencyPropertyChangedEventArgs(confInfoProperty, oldValue, value));
			}
		}

		/// <summary>
		/// Fills the form from a block chosen in a room's time picker. For example, 09:00 to 10:45
		/// gives a difference of 1 h 45 min, so the inputs show 1 and 45.
		/// </summary>
		private void timePicker_SelectedTimeBlockChanged(DateTime startTime, DateTime endTime)
		{
			this.SelectedDate = startTime;
			this.timeInput.SetTime(startTime);
			TimeSpan diff = endTime - startTime;
			// Whole days are folded into hours, so a 26-hour block shows as 26.
			this.hourInput.SetNumber((diff.Days * 24) + diff.Hours);
			this.minInput.SetNumber(diff.Minutes);

			this.ConfInfo.StartTime = startTime;
			this.ConfInfo.EndTime = endTime;

			// Debugger.Log output appears only when a debugger is attached and listening.
			System.Diagnostics.Debugger.Log(0, "Test", String.Format("Start:{0}, End:{1}", startTime.ToString("HH:mm"), endTime.ToString("HH:mm")) + "\n");
		}

		/// <summary>
		/// Acts only while the room list is visible. It refreshes month marks without resetting the
		/// time picker, then syncs datePicker.
		/// </summary>
		private void meetingCalendar_CalendarDateChangedByOther()
		{
			if (this.meetingRoomList.Visibility == Visibility.Visible)
			{
				MainWindow main = (MainWindow)this.Tag;
				main.ShowLoadingBox();
				this.GetMeetingList(this.meetingCalendar.SelectedDate, false);
				this.datePicker.SetDate(this.meetingCalendar.SelectedDate);
				main.HideLoadingBox();
			}
		}

		/// <summary>
		/// Date being booked. Setting it stores the value, raises the change notification with the
		/// old value and also moves datePicker.
		/// </summary>
		public DateTime SelectedDate
		{
			get { return (DateTime)GetValue(SelectedDateProperty); }
			set {
				var oldValue = this.SelectedDate;
				SetValue(SelectedDateProperty, value);
				this.OnPropertyChanged(new DependencyPropertyChangedEventArgs(
					SelectedDateProperty, oldValue, value));
				// Keeps datePicker in step with every assignment, including those made by the
				// calendar and time picker handlers.
				this.datePicker.SetDate(value);
			}
		}

		/// <summary>
		/// 修改时执行
		/// </summary>
		/// <param name="appointmentInfo"></param>
		/// <param name="seatNum"></param>
		/// <param name="roomName"></param> 
		public void SetAppointmentInfo(AppointmentDetails appointmentInfo, int seatNum, string roomName)
		{
			// Edit mode is set first, so setEnabled(false) has hidden the calendar and locked
			// inputs before the data is loaded.
			this.ControlStatus = AppointmentControlStatus.Edit;
			if (App.AccountType == AccountType.Exclusive)
			{
				List<Appointment> appointmentList = GetAppointmentListForCurrentUser(this.meetingCalendar.SelectedDate);
			}
			// A shared account's room setter writes RoomId into the ConfInfo that is current at
			// this point; because ConfInfo is replaced next, appointmentInfo keeps its own RoomId.
			this.SelectedMeetingRoom = new MeetingRoom()
			{
				SeatNumber = seatNum,
				Name = roomName
			};
			this.ConfInfo = appointmentInfo;
			// Kept so okBtn_Click can put the original start back into timeInput when the modify
			// call fails.
			meetingStartTime = appointmentInfo.StartTime;
			if (App.AccountType == AccountType.Shared)
			{
				cbxIsCycle.Visibility = Visibility.Collapsed;
			}
			this.searchContainer.Visibility = Visibility.Collapsed;
			this.meetingRoomList.Visibility = Visibility.Collapsed;
			this.meetingInfoContainer.Visibility = Visibility.Visible;
			// The password option is checked when the appointment has a HostKey, and the handler
			// is called directly to show or hide the box.
			this.hostPassword.IsChecked = !string.IsNullOrEmpty(ConfInfo.HostKey);
			cbxIsCycle.IsChecked = appointmentInfo.IsCycle;
			this.hostPassword_Checked(null, null);
			//这个可以控制时间区域，开始时间，截至时间。
			this.SelectedDate = appointmentInfo.StartTime;
			if (App.AccountType == AccountType.Shared)
			{
				confParticipantGrid.Visibility = Visibility.Visible;
			}
			this.timeInput.SetTime(appointmentInfo.StartTime);
			// ConfNumParties is a string and must hold an integer here; int.Parse throws on empty
			// or non-numeric text.
			confParticipantNum.SetNumber(int.Parse(ConfInfo.ConfNumParties));
			this.hourInput.SetNumber(ConfInfo.Duration.Hours);
			this.minInput.SetNumber(ConfInfo.Duration.Minutes);
			ResetDetailsUI();
		}

		/// <summary>
		/// isAdd true gives the booking layout; false gives the edit layout: room info, return
		/// button and calendar hidden, a top margin on the form and the cancel button shown.
		/// </summary>
		private void setEnabled(bool isAdd)
		{
			this.roomInfoContainer.Visibility = isAdd ? Visibility.Visible : Visibility.Collapsed;
			// The return button shows only when adding on a shared account.
			this.returnToMeetingRoomListBtn.Visibility = isAdd ? App.AccountType == AccountType.Shared ? Visibility.Visible : Visibility.Collapsed : Visibility.Collapsed;
			this.meetingCalendar.Visibility = isAdd ? Visibility.Visible : Visibility.Collapsed;
			this.scrollView.Margin = isAdd ? new Thickness(0) : new Thickness(0, 20, 0, 0);
			this.cancelBtn.Visibility = isAdd ? Visibility.Collapsed : Visibility.Visible;
			if (App.AccountType == AccountType.Shared)
			{
				// Shared accounts cannot change the date, immediate start, time, duration or
				// participant count while editing.
				this.datePicker.IsEnabled =
				   this.optionImmediately.IsEnabled =
				   this.timeInput.IsEnabled =
				   this.hourInput.IsEnabled =
				   this.minInput.IsEnabled =
					confParticipantNum.IsEnabled = isAdd;
			}
		}

		/// <summary>
		/// Checks run in order: topic, start time and duration from the inputs, past start, zero
		/// duration, participant count, password length and video defaults. After that the reserve
		/// or modify call runs, and the outcome leads to the invitation flow or a failure message.
		/// </summary>
		private void okBtn_Click(object sender, RoutedEventArgs e)
		{
			string newMeetingNumber = "";
			MainWindow main = (MainWindow)this.Tag;
			if (String.IsNullOrEmpty(txtTopic.Text))
			{
				main.ShowMessageBox(this.FindResource("appointment_emptyTopic").ToString(), "");
			}
			else
			{
				// The start always comes from timeInput, which overrides any start set by the time
				// picker.
				ConfInfo.StartTime = timeInput.SelectedTime;
				int duration = this.hourInput.SelectedNumber * 60 + this.minInput.SelectedNumber;
				// EndTime is recomputed from the new start only when the entered minutes differ
				// from ConfInfo.Duration. For example, a 09:00 start and 1 h 30 min input give
				// 10:30.
				if (ConfInfo.Duration.TotalMinutes != duration)
				{
					ConfInfo.EndTime = ConfInfo.StartTime.Add(TimeSpan.FromMinutes(duration));
				}
				// When Immediately is 0, a start earlier than now is rejected.
				if (ConfInfo.Immediately == 0)
				{
					if (ConfInfo.StartTime < DateTime.Now)
					{
						main.ShowMessageBox(this.FindResource("appointment_pastBlock").ToString(), "");
						return;
					}
				}
				if (ConfInfo.Duration.TotalMinutes == 0)
				{
					main.ShowMessageBox(this.FindResource("appointment_invalidDuration").ToString(), "");
				}
				else
				{
					// An empty participant count stops only shared accounts; exclusive accounts go
					// on with the existing ConfNumParties.
					if (String.IsNullOrEmpty(confParticipantNum.selectedNumberTxt.Text))
					{
						if (App.AccountType == AccountType.Shared)
						{
							main.ShowMessageBox(this.FindResource("appointment_participantNum").ToString(), "");
							return;
						}
					}
					else
					{
						ConfInfo.ConfNumParties = confParticipantNum.selectedNumberTxt.Text;
					}

					#region [校验会议密码长度，不得少于6位]

					// A non-empty HostKey of fewer than 6 characters throws rather than showing a
					// message; an empty key means no password.
					if (!string.IsNullOrEmpty(ConfInfo.HostKey) && ConfInfo.HostKey.Length < 6)
						throw new DravaVoUIBizException(this.TryFindResource("InvalidMeetingPassword").ToString());

					#endregion

					#region 视频开关界面禁用，设置与会方会议是语音参会模式

					if (ConfInfo != null)
					{
						// Video options left at 0 are sent as No.
						if (ConfInfo.OptionVideoHost == 0)
						{
							ConfInfo.OptionVideoHost = (int)OptionVideoHostStatus.No;
						}
						if (ConfInfo.OptionVideoParticipants == 0)
						{
							ConfInfo.OptionVideoParticipants = (int)OptionVideoParticipantsStatus.No;
						}
					}

					#endregion

					BizDebugger debug = new BizDebugger();
					main.ShowLoadingBox();
					// The service result and its message code; msg stays empty in the edit path.
					var result = false;
					var msg = "";
					switch (ControlStatus)
					{
						case AppointmentControlStatus.Edit:
							newMeetingNumber = ConfInfo.MeetingNumber;//updating of the conf not necessary to get new number since it remains the same
							if (App.AccountType == AccountType.Shared)
							{
								result = App.ConferenceService.ShareconfModify(ConfInfo);
							}
							else if (App.AccountType == AccountType.Exclusive)
							{
								result = App.ConferenceService.ConfModify(ConfInfo);
							}
							break;
						case AppointmentControlStatus.AddNew:
							if (App.AccountType == AccountType.Shared)
							{
								object recommendedResults = null;
								// On failure the shared reservation can return suggested free
								// times. They are converted to local time and passed to
								// MainWindow, and the form is reset and exits early without a
								// failure message.
								result = App.ConferenceService.ShareUserconfReservation(ConfInfo, ref newMeetingNumber, out msg, ref recommendedResults);
								if (recommendedResults != null && !result)
								{
									var items = (List<RecommendedTimeItem>)recommendedResults;
									// Select changes each item in place and returns the same
									// objects in a new list.
									items = items.Select(a =>
									{
										a.StartTime = a.StartTime.ToLocalTime();
										a.EndTime = a.EndTime.ToLocalTime();
										return a;
									}).ToList();
									main.SetRecommendedTimeItem(items);

									debug.Debug("---okBtn_Click--- start ResetDetailsUI");
									//忙时预约后要清空再次预约
									ResetDetailsUI();
									debug.Debug("---okBtn_Click--- Finished ResetDetailsUI");
									main.HideLoadingBox();
									return;
								}
							}
							else if (App.AccountType == AccountType.Exclusive)
							{
								result = App.ConferenceService.ConfReservation(ConfInfo, ref newMeetingNumber, out msg);//copied and modified for exclusive version of the conf
							}

							break;
						default:
							break;
					}
					debug.Debug("---okBtn_Click--- Finished call ConfReservation API");
					// Stores the booked number, topic, start and duration on MainWindow, then
					// picks the invitation mode from the radio options. ShowInviteBox gets 0 for a
					// new booking and 1 for an update.
					if (result)
					{
						main.InviteMeetingNumber = newMeetingNumber;
						main.InviteMeetingName = txtTopic.Text;
						main.InviteMeetingStartTime = this.ConfInfo.StartTime;
						main.InviteMeetingDuration = (int)this.ConfInfo.Duration.TotalMinutes;
						if (useText.IsChecked.Value)
                        {
							main.InvitationType = InvitationType.TextOnly;
							if (ControlStatus == AppointmentControlStatus.AddNew)
								main.ShowInviteBox(0);
							else
								main.ShowInviteBox(1);
						}
						else if (useEmailClient.IsChecked.Value)
						{
							if (ControlStatus == AppointmentControlStatus.AddNew)
								main.ShowMessageBox(this.FindResource("appointment_success").ToString(), "");
							else
								main.ShowMessageBox(this.FindResource("appointment_updateSuccess").ToString(), "");
						  
							// Outlook opens after the message, so a notice that it could not be
							// opened is added below the message rather than replaced by it.
							main.IsStartMail = true;
							main.InvitationType = InvitationType.Mail;
							main.IsStartMail = false;
						}
						else
						{
							main.InvitationType = InvitationType.CopyOnly;
							if (ControlStatus == AppointmentControlStatus.AddNew)
								main.ShowInviteBox(0);
							else
								main.ShowInviteBox(1);
						}

						debug.Debug("---okBtn_Click--- Finished start the 3rd library");
						// After success, an edit returns to the first menu item, while a new
						// booking runs Init to clear the form for the next one.
						switch (ControlStatus)
						{
							case AppointmentControlStatus.Edit:
								{
									main.firstLevelMenu.SelectedMenuItemIndex = 0;
								}
								break;
							case AppointmentControlStatus.AddNew:
								this.Init();//这个是预约会议后的清空方法 
								break;
						}
						debug.Debug("---okBtn_Click--- Finished init()");
					}
					else
					{
						// On failure, an edit reapplies Edit mode and restores the original start
						// time. A new booking distinguishes the "303" message code from other
						// failures.
						switch (ControlStatus)
						{
							case AppointmentControlStatus.Edit:
								// Reassigning runs the setter again, which re-hides and relocks
								// the edit layout and restores the update text.
								ControlStatus = AppointmentControlStatus.Edit;
								main.ShowMessageBox(this.FindResource("appointment_modifyFailed").ToString(), "");
								this.timeInput.SetTime(meetingStartTime);
								break;
							case AppointmentControlStatus.AddNew:
								if (msg.Equals("303"))
								{
									main.ShowMessageBox(this.FindResource("appointment_haveExisted").ToString(), "");
								}
								else
								{
									main.ShowMessageBox(this.FindResource("appointment_reserveFailed").ToString(), "");
								}
								break;
							default:
								main.ShowMessageBox(this.FindResource("common_failed").ToString(), "");
								break;
						}
						
					}
					debug.Debug("---okBtn_Click--- start ResetDetailsUI");
					//忙时预约后要清空再次预约
					ResetDetailsUI();
					debug.Debug("---okBtn_Click--- Finished ResetDetailsUI");
					main.HideLoadingBox();
				}
			}
		}

		private void hourInput_SelectedNumberChanged(int obj)
		{
		}

		private void timeInput_SelectedTimeChanged(DateTime obj)
		{
		}

		/// <summary>
		/// When true, the next Init skips its reset and clears this flag, and
		/// meetingCalendar_Loaded leaves ConfInfo's times unchanged.
		/// </summary>
		public bool ignoreInit { get; set; }

		/// <summary>
		/// Fetches a room's conferences for the selected calendar day and maps each to an
		/// Appointment with its end time derived from Duration minutes.
		/// </summary>
		private List<Appointment> GetAppointmentsOfRoom(string roomId)
		{
			var result = new List<Appointment>();
			List<MeetingBasicDataModel> appointments = App.ConferenceService.GetRoomConfs(roomId, this.meetingCalendar.SelectedDate.Date);
			foreach (var item in appointments)
			{
				var confInfo = new Appointment()
				{
					StartTime = item.StartTime,
					EndTime = item.StartTime.AddMinutes(item.Duration),
					ConfName = item.ConfName
				};
				result.Add(confInfo);
			}

			return result;
		}

		private void GetMeetingsOfSelectedRoom(string roomId)
		{
			var appointments = App.ConferenceService.GetRoomConfs(this.meetingCalendar.SelectedDate.Date);
			List<Appointment> result = new List<Appointment>();
			foreach (var item in appointments)
			{
				var confInfo = new Appointment()
				{
					StartTime = item.StartTime,
					EndTime = item.StartTime.AddMinutes(item.Duration),
					ConfName = item.ConfName
				};
				result.Add(confInfo);
			}
		}

		/// <summary>
		/// Shows the password box exactly when the option is checked; other methods also call it
		/// directly with null arguments.
		/// </summary>
		private void hostPassword_Checked(object sender, RoutedEventArgs e)
		{
			this.txtHostPassword.Visibility =
				this.hostPassword.IsChecked.Value == true ? Visibility.Visible : Visibility.Collapsed;
		}

		private void hostPassword_Unchecked(object sender, RoutedEventArgs e)
		{
			this.txtHostPassword.Visibility =
				this.hostPassword.IsChecked.Value == true ? Visibility.Visible : Visibility.Collapsed;
			// Unchecking also clears the typed password.
			this.txtHostPassword.Text = "";
		}

		/// <summary>
		/// The repeat-meeting tip is shown while repeat booking is ticked.
		/// </summary>
		private void cbxIsCycle_Checked(object sender, RoutedEventArgs e)
		{
			cycleMeetingTip.Visibility = Visibility.Visible;
		}

		private void cbxIsCycle_Unchecked(object sender, RoutedEventArgs e)
		{
			cycleMeetingTip.Visibility = Visibility.Collapsed;
		}

		/// <summary>
		/// Leaves editing by switching MainWindow back to the first menu item.
		/// </summary>
		private void cancelBtn_Click(object sender, RoutedEventArgs e)
		{
			MainWindow main = (MainWindow)this.Tag;
			main.firstLevelMenu.SelectedMenuItemIndex = 0;
		}

		private void timePicker_SelectedTimeBlockCleared()
		{
		}

		/// <summary>
		/// After the room list changes page, reloads the month marks synchronously, regenerates
		/// each item's time slots and hides the loading box that BeforePageChanged showed.
		/// </summary>
		private void meetingRoomList_PageChanged(List<Appointment> appointmentList)
		{
			List<Appointment> userAppointments = GetAppointmentListForCurrentUser(this.meetingCalendar.SelectedDate);
			var appointmentsByDay = from a in userAppointments
							  group a by a.StartTime.Date;
			this.meetingCalendar.AppointmentDates = new ObservableCollection<DateTime>(appointmentsByDay.Select(g => g.Key));
			SetMeetingRoomListStartTime();
			MainWindow main = this.Tag as MainWindow;
			if (main != null)
				main.HideLoadingBox();
		}
		
		/// <summary>
		/// Tag is cast with as, so without a MainWindow no loading box is shown.
		/// </summary>
		private void meetingRoomList_BeforePageChanged()
		{
			MainWindow main = this.Tag as MainWindow;
			if (main != null)
				main.ShowLoadingBox();
		}
		
		/// <summary>
		/// Date picker changes are forwarded to the calendar, which owns the selected date.
		/// </summary>
		private void datePicker_SelectedDateChanged(DateTime selectedDate)
		{
			meetingCalendar.SetSelectedDate(selectedDate);
		}

		/// <summary>
		/// Accepts input whose first character is an ASCII letter or digit. The pattern has no end
		/// anchor, so longer text passes if it starts with one.
		/// </summary>
		private void txtHostPassword_PreviewTextInput(object sender, TextCompositionEventArgs e)
		{
			Regex regex = new Regex(@"^[a-zA-Z0-9]+");
			e.Handled = !regex.IsMatch(e.Text);
		}

		/// <summary>
		/// Blocks the space key and keys taken by an input method editor, so the password box only
		/// gets what the text filter and paste handler let through.
		/// </summary>
		private void txtHostPassword_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Space || e.Key == Key.ImeProcessed)
				e.Handled = true;
		}

		/// <summary>
		/// Cancels a paste unless the clipboard holds a string made only of ASCII letters and
		/// digits. For example, "abc123" is pasted, while "abc 123" or non-text data is rejected.
		/// </summary>
		private void PasteHandler(object sender, DataObjectPastingEventArgs e)
		{
			bool isText = false;

			// Empty text fails IsAlphabetic, because the pattern needs at least one character.
			if (e.DataObject.GetDataPresent(typeof(String)))
			{
				String text = e.DataObject.GetData(typeof(String)) as String;
				if (IsAlphabetic(text))
					isText = true;
			}

			if (!isText)
				e.CancelCommand();
		}

		/// <summary>
		/// Goes straight from the room list to a blank details form without picking a room.
		/// Participant and immediate-start options appear only for shared accounts.
		/// </summary>
		private void MeetingBtn_Click(object sender, RoutedEventArgs e)
		{
			this.searchContainer.Visibility = Visibility.Collapsed;
			this.meetingRoomList.Visibility = Visibility.Collapsed;
			this.meetingInfoContainer.Visibility = Visibility.Visible;
			// A new details object is created before the form is shown, and its name is filled in
			// by the ConfInfo setter.
			this.ConfInfo = new AppointmentDetails();
			if (App.AccountType == AccountType.Shared)
			{
				confParticipantGrid.Visibility = Visibility.Visible;
				immediatelyGrid.Visibility = Visibility.Visible;
				SetConfParticipantNum();
			}
			else if (App.AccountType == AccountType.Exclusive)
			{
				confParticipantGrid.Visibility = Visibility.Collapsed;
				immediatelyGrid.Visibility = Visibility.Collapsed;
			}

			ResetDetailsUI();
		}

		/// <summary>
		/// Reloads the participant counts for the booking form in the background, the same way Init
		/// loads them for the search panel.
		/// </summary>
		public void SetConfParticipantNum()
		{
			// Clearing first means each call replaces the list instead of adding to it.
			confParticipantNum.numberList.Items.Clear();
			if (confParticipantNum.numberList.Items.Count == 0)
			{
				#region 异步加载会议的与会人数
				// The service call runs off the UI thread; each count is posted back with
				// BeginInvoke, and a null or empty result leaves the list empty.
				Action<object> action = (object theControl) =>
				{
					NumberComboBoxControl comboxControl = theControl as NumberComboBoxControl;
					RoomNumParties pMemberNumLists = App.ConferenceService.GetRoomNumParties();
					if (pMemberNumLists != null && pMemberNumLists.NumParties != null && pMemberNumLists.NumParties.Any())
					{
						Action<int> addpm = (int parties) =>
						{
							if (comboxControl != null)
								comboxControl.AddItem(parties, parties);
						};
						foreach (int pm in pMemberNumLists.NumParties)
						{
							this.Dispatcher.BeginInvoke(addpm, pm);
						}
					}
				};
				Task.Factory.StartNew(action, confParticipantNum);
				// Called right after the task starts, while the cleared list may still be empty.
				confParticipantNum.SelectItemIndex(0);
				#endregion
			}
		}

		/// <summary>
		/// When the calendar loads, sets the time input to the selected date and the duration to
		/// zero, and unless ignoreInit is set, puts midnight of that date into ConfInfo's start and
		/// end.
		/// </summary>
		private void meetingCalendar_Loaded(object sender, RoutedEventArgs e)
		{
			var date = this.meetingCalendar.SelectedDate;
			// A future date is cut to midnight; today or earlier keeps its time of day.
			if (this.meetingCalendar.SelectedDate.Date > DateTime.Today)
				date = this.meetingCalendar.SelectedDate.Date;
			this.timeInput.SetTime(date);
			this.hourInput.SetNumber(0);
			this.minInput.SetNumber(0);
			// Skipped when ignoreInit is set, so times already loaded for editing are not
			// overwritten.
			if (!this.ignoreInit && ConfInfo != null)
			{
				ConfInfo.StartTime = this.meetingCalendar.SelectedDate.Date;
				ConfInfo.EndTime = this.meetingCalendar.SelectedDate.Date;
			}
		}

		/// <summary>
		/// An immediate start hides the start time label and the date and time row.
		/// </summary>
		private void optionImmediately_Checked(object sender, RoutedEventArgs e)
		{
			startTimeLabel.Visibility = Visibility.Collapsed;
			selectDateNameGrid.Visibility = Visibility.Collapsed;
		}

		private void optionImmediately_Unchecked(object sender, RoutedEventArgs e)
		{
			startTimeLabel.Visibility = Visibility.Visible;
			selectDateNameGrid.Visibility = Visibility.Visible;
		}

		/// <summary>
		/// 判断文本是否只由字母和数字组成
		/// </summary>
		/// <param name="s"></param>
		/// <returns></returns>
		private bool IsAlphabetic(string s)
		{
			// The whole string must be ASCII letters or digits, so "" returns false; Regex.IsMatch
			// throws on null.
			Regex regex = new Regex(@"^[a-zA-Z0-9]+$");
			return regex.IsMatch(s);
		}

		/// <summary>
		/// Fills the form with a suggested slot: clears the immediate option and sets the date,
		/// time and duration. For example, 90 minutes gives 1 hour and 30 minutes.
		/// </summary>
		public void SetRecommendedTime(DateTime startTime, int duration)
		{
			TimeSpan sp = TimeSpan.FromMinutes(duration);
			this.optionImmediately.IsChecked = false;
			this.SelectedDate = startTime;
			this.timeInput.SetTime(startTime);
			// TimeSpan.FromMinutes splits the minutes into hour and minute parts for the two
			// pickers.
			this.hourInput.SetNumber(sp.Hours);
			this.minInput.SetNumber(sp.Minutes);
		}
	}
}
