/*
 * Declares the COM-facing contracts the app relies on: a callback interface through which call and
 * H323 parsing statuses are reported to an implementer as plain ints, a local Outlook appointment
 * interface with its meeting-status enum, and a local Shell automation interface chain. The Shell
 * types are used in order: new Shell() creates the object, NameSpace opens a folder, ParseName
 * finds an item in it, and GetDetailsOf reads one column of text for that item. The interop types
 * carry type-identity attributes, so the runtime can match them with the real Outlook and Shell
 * types by GUID and name.
 */
using Microsoft.Office.Interop.Outlook;
using System;

namespace ObleLin
{
	/// <summary>
	/// 通知控制事件回到接口
	/// </summary>
	public interface ICallbackNotificator
	{
		/// <summary>
		/// 分离/链接状态改变时回调
		/// </summary>
		/// <param name="phoneStatus"></param>
		/// <param name="failedReason"></param>
		void CalloutUserStatusChanged(int phoneStatus, int failedReason);

		/// <summary>
		/// 拨打状态改变报告
		/// </summary>
		/// <param name="callOutStatus"></param>
		void CalloutStatusNotifyCallback(int callOutStatus);

		/// <summary>
		/// 解析H323终端链接后返回状态
		/// </summary>
		/// <param name="parsingResult"></param>
		void ParseH323Callback(int parsingResult);
	}
}

namespace Microsoft.Office.Interop.Outlook
{
	/// <summary>
	/// TypeIdentifier with Outlook's scope GUID and full type name lets the runtime treat this enum
	/// as the same type as Outlook's, so values pass across COM as their plain numbers.
	/// </summary>
	[global::System.Runtime.InteropServices.TypeIdentifier("00062fff-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Outlook.OlMeetingStatus")]
	public enum OlMeetingStatus
	{
		/// <summary>
		/// These numbers must keep Outlook's values, because MeetingStatus crosses COM as an
		/// integer and a changed value would be read as a different status.
		/// </summary>
		olNonMeeting = 0,
		olMeeting = 1,
		olMeetingReceived = 3,
		olMeetingCanceled = 5,
		olMeetingReceivedAndCanceled = 7,
	}

	/// <summary>
	/// Local copy of the Outlook appointment interface that declares only the members this app
	/// uses. The GUID must stay that of Outlook's _AppointmentItem. Having only some of the members,
	/// it is called through IDispatch by the DispIds below, not through the vtable.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImport]
	[global::System.Runtime.InteropServices.Guid("00063033-0000-0000-C000-000000000046")]
	[global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
	[global::System.Runtime.InteropServices.TypeIdentifier]
	public interface _AppointmentItem
	{
		/// <summary>
		/// Each member is reached by its DispId through IDispatch, so the DispId on the property
		/// and on its accessors must match the Outlook member; the member's name here is not what
		/// gets called.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(37120)]
		string Body
		{
			// BStr marshalling turns the COM string into a .NET string on get and back on set.
			[global::System.Runtime.InteropServices.DispId(37120)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
			get; [global::System.Runtime.InteropServices.DispId(37120)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
			[param: global::System.Runtime.InteropServices.In]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// Subject uses the same BStr marshalling as Body, so a null or empty string can be both
		/// read and written.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(55)]
		string Subject
		{
			[global::System.Runtime.InteropServices.DispId(55)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
			get; [global::System.Runtime.InteropServices.DispId(55)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
			[param: global::System.Runtime.InteropServices.In]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// Modal is marked Optional and marshalled as a VARIANT (Struct), so callers may leave it
		/// out.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(61606)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
		void Display([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.Optional][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Modal);

		/// <summary>
		/// DateTime is carried as a COM DATE in the VARIANT that IDispatch passes, in both
		/// directions.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(33294)]
		DateTime End
		{
			[global::System.Runtime.InteropServices.DispId(33294)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
			get; [global::System.Runtime.InteropServices.DispId(33294)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
			[param: global::System.Runtime.InteropServices.In]
			set;
		}

		/// <summary>
		/// Reads and writes map to the enum above by numeric value, so Outlook values without a
		/// named member still come back as that number.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(33303)]
		OlMeetingStatus MeetingStatus
		{
			[global::System.Runtime.InteropServices.DispId(33303)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
			get; [global::System.Runtime.InteropServices.DispId(33303)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
			[param: global::System.Runtime.InteropServices.In]
			set;
		}

		/// <summary>
		/// Start and End are set separately, each through its own DispId.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(33293)]
		DateTime Start
		{
			[global::System.Runtime.InteropServices.DispId(33293)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
			get; [global::System.Runtime.InteropServices.DispId(33293)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
			[param: global::System.Runtime.InteropServices.In]
			set;
		}
	}
}

namespace Shell32
{
	using System.Runtime.InteropServices;

	/// <summary>
	/// Local copy of the Shell automation interfaces that declares only the members RecordService
	/// uses; they are called through IDispatch with the Shell's dispatch ids. new Shell() creates
	/// the Shell.Application object, so where there is no COM it throws.
	/// </summary>
	[ComImport]
	[Guid("D8F015C0-C278-11CE-A49E-444553540000")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[CoClass(typeof(ShellClass))]
	public interface Shell
	{
		/// <summary>
		/// vDir is passed as a VARIANT, so a folder path string can be given directly; the Folder
		/// that comes back is the one ParseName and GetDetailsOf run against.
		/// </summary>
		[DispId(0x60020002)]
		Folder NameSpace([In][MarshalAs(UnmanagedType.Struct)] object vDir);
	}

	/// <summary>
	/// The CLSID here is what the CoClass attribute on Shell points to, so writing new Shell()
	/// creates this COM class and hands it back as a Shell.
	/// </summary>
	[ComImport]
	[Guid("13709620-C279-11CE-A49E-444553540000")]
	public class ShellClass
	{
	}

	/// <summary>
	/// A Folder comes only from Shell.NameSpace; its two methods work on items inside that one
	/// folder.
	/// </summary>
	[ComImport]
	[Guid("BBCBDE60-C3FF-11CE-8350-444553540000")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface Folder
	{
		/// <summary>
		/// bName is a file name relative to this folder, not a full path; the FolderItem it returns
		/// is then passed to GetDetailsOf as vItem.
		/// </summary>
		[DispId(0x60020005)]
		FolderItem ParseName([In][MarshalAs(UnmanagedType.BStr)] string bName);

		/// <summary>
		/// Column 21 (XP) or 27 (Vista and later) is a media file's length.
		/// </summary>
		[DispId(0x60020009)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetDetailsOf([In][MarshalAs(UnmanagedType.Struct)] object vItem, [In] int iColumn);
	}

	/// <summary>
	/// No members are declared, so a FolderItem works only as a handle to pass back into
	/// Folder.GetDetailsOf.
	/// </summary>
	[ComImport]
	[Guid("FAC32C80-CBE4-11CE-8350-444553540000")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface FolderItem
	{
	}
}
