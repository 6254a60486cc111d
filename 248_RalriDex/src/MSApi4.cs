/*
 * Declares .NET bindings for a COM session and result-set API, and connects a managed event to a
 * COM connection point. A caller adds a handler to the provider's QueryFinished event. The
 * provider then finds the connection point on the container it holds weakly, creates one sink
 * object for that handler, registers the sink with Advise, and stores the returned cookie on it.
 * When the COM side raises QueryFinished, the sink passes the result set on to its delegate.
 * Removing a handler finds the matching sink, calls Unadvise with its cookie, and releases the
 * connection point once no sink is left, so a later add starts again from Init.
 */
using System;
using System.Runtime.InteropServices;

namespace RalriDex
{
	/// <summary>
	/// The COM side calls this sink through the event interface it implements. With
	/// ClassInterfaceType.None, no extra class interface is exposed, so COM sees only
	/// _IQueryResultSetEvents4.
	/// </summary>
	[global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
	[global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
	public sealed class _IQueryResultSetEvents4_SinkHelper : _IQueryResultSetEvents4
	{
		/// <summary>
		/// The provider gives each sink exactly one handler, so removal can match a handler by
		/// comparing this field with the delegate being removed.
		/// </summary>
		public _IQueryResultSetEvents4_QueryFinishedEventHandler m_QueryFinishedDelegate;

		/// <summary>
		/// Holds the cookie that Advise returned for this sink. It stays 0 until the provider
		/// registers the sink, and Unadvise needs it to disconnect this sink alone.
		/// </summary>
		public int m_dwCookie;

		/// <summary>
		/// The COM source calls this when it raises the event. The call returns without doing
		/// anything if no handler is attached, so a sink whose delegate is null is harmless.
		/// </summary>
		public void QueryFinished(QueryResultSet4 a)
		{
			if (m_QueryFinishedDelegate != null)
			{
				m_QueryFinishedDelegate(a);
			}
		}

		/// <summary>
		/// Only code in this assembly can create a sink. It starts out unregistered and with no
		/// handler, and the provider fills in both fields in its add accessor.
		/// </summary>
		internal _IQueryResultSetEvents4_SinkHelper()
		{
			m_dwCookie = 0;
			m_QueryFinishedDelegate = null;
		}
	}

	internal sealed partial class _IQueryResultSetEvents4_EventProvider : _IQueryResultSetEvents4_Event, IDisposable
	{
		/// <summary>
		/// Holds the connection point container weakly, so this provider does not keep the COM
		/// object alive by itself. Init reads Target only when a handler is first added, so the
		/// container must still be reachable at that time.
		/// </summary>
		private global::System.WeakReference m_wkConnectionPointContainer;

		/// <summary>
		/// Holds one sink per attached handler, in the order the handlers were added. It is null
		/// before the first add and again after the last remove.
		/// </summary>
		private global::System.Collections.ArrayList m_aEventSinkHelpers;

		/// <summary>
		/// Doubles as the flag that shows whether the provider is connected. When it is null, the
		/// next add runs Init.
		/// </summary>
		private global::System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Asks the container for the connection point that matches the interface ID in riid. It
		/// then starts a fresh sink list, so any earlier list is dropped.
		/// </summary>
		private void Init()
		{
			global::System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
			// Builds the interface ID of the event interface from its sixteen raw bytes, in the
			// byte order the Guid(byte[]) constructor expects.
			Guid riid = new Guid(new byte[]
			{
				115,
				32,
				116,
				46,
				152,
				11,
				252,
				72,
				179,
				90,
				135,
				210,
				234,
				140,
				87,
				178
			});
			((global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref riid, out connectionPoint);
			// FindConnectionPoint already returns an IConnectionPoint, so this cast does not
			// change the type. It only stores the result for use by add and remove.
			m_ConnectionPoint = (global::System.Runtime.InteropServices.ComTypes.IConnectionPoint)connectionPoint;
			// Creating the list here, not in the constructor, keeps the list and the connection
			// point alive or torn down together.
			m_aEventSinkHelpers = new global::System.Collections.ArrayList();
		}

		/// <summary>
		/// Hooks managed handlers up to the COM event. Each add creates its own sink and its own
		/// Advise, so the same handler added twice gets two registrations and is called twice.
		/// </summary>
		public event _IQueryResultSetEvents4_QueryFinishedEventHandler QueryFinished
		{
			add
			{
				// Add and remove lock the same object, so the checks and updates on the connection
				// point and the sink list never overlap between threads.
				lock (this)
				{
					// Connects on the first add, and again on the first add after the last remove
					// set the connection point back to null.
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					_IQueryResultSetEvents4_SinkHelper iQueryResultSetEvents4_SinkHelper = new _IQueryResultSetEvents4_SinkHelper();
					int pdwCookie = 0;
					// Advise hands the sink to the COM source. From this point the source may call
					// QueryFinished, even before the delegate below is set, and the sink simply
					// ignores such a call.
					m_ConnectionPoint.Advise(iQueryResultSetEvents4_SinkHelper, out pdwCookie);
					// The cookie is saved before the sink is added to the list, so every sink in
					// the list can later be unadvised.
					iQueryResultSetEvents4_SinkHelper.m_dwCookie = pdwCookie;
					// Combining null with value gives back value itself. The sink therefore holds
					// the handler delegate directly, which is what the Equals check in remove
					// relies on.
					iQueryResultSetEvents4_SinkHelper.m_QueryFinishedDelegate = (_IQueryResultSetEvents4_QueryFinishedEventHandler)global::System.Delegate.Combine(iQueryResultSetEvents4_SinkHelper.m_QueryFinishedDelegate, value);
					m_aEventSinkHelpers.Add(iQueryResultSetEvents4_SinkHelper);
				}
			}
			// Removes the first sink whose delegate equals the handler. If the handler was added
			// twice, one remove takes away only one registration. A handler that was never added,
			// or a remove after teardown, changes nothing.
			remove
			{
				lock (this)
				{
					// This is null before any add and after the last sink was removed, so a remove
					// at those times does nothing.
					if (m_aEventSinkHelpers != null)
					{
						// The count is read before any removal. The loop breaks right after
						// removing an item, so the shifted indices are never used.
						int count = m_aEventSinkHelpers.Count;
						for (int i = 0; i < count; i++)
						{
							_IQueryResultSetEvents4_SinkHelper iQueryResultSetEvents4_SinkHelper = (_IQueryResultSetEvents4_SinkHelper)m_aEventSinkHelpers[i];
							// Delegate equality compares the target and the method. A different
							// lambda with the same body does not match, so it leaves the
							// registration in place.
							if (iQueryResultSetEvents4_SinkHelper.m_QueryFinishedDelegate != null && iQueryResultSetEvents4_SinkHelper.m_QueryFinishedDelegate.Equals(value))
							{
								// Taking the sink out of the list before calling Unadvise keeps
								// the list consistent with the wanted state.
								m_aEventSinkHelpers.RemoveAt(i);
								// Unadvise uses the cookie saved in add. It disconnects only this
								// sink, and the other sinks stay registered.
								m_ConnectionPoint.Unadvise(iQueryResultSetEvents4_SinkHelper.m_dwCookie);
								// Because count was read before RemoveAt, count being 1 means the
								// list is now empty. For example, with 3 sinks, removing one
								// leaves 2 and the connection point is kept.
								if (count <= 1)
								{
									// Releases the runtime callable wrapper's reference to the
									// connection point once no sink needs it.
									global::System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									// Setting both fields to null makes the next add call Init,
									// which finds the connection point again and creates a new
									// list.
									m_aEventSinkHelpers = null;
								}
								break;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// The container must implement IConnectionPointContainer, because the cast here fails at
		/// construction time otherwise. The second argument, false, makes the weak reference stop
		/// tracking once the object is finalized.
		/// </summary>
		public _IQueryResultSetEvents4_EventProvider(object container)
		{
			m_wkConnectionPointContainer = new global::System.WeakReference((global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container, false);
		}

		/// <summary>
		/// Calls the finalizer logic directly. GC.SuppressFinalize then keeps the garbage collector
		/// from running it a second time for this object.
		/// </summary>
		public void Dispose()
		{
			Finalize();
			GC.SuppressFinalize(this);
		}
	}
	/// <summary>
	/// An imported COM interface that is dual and hidden. Because it also extends IEnumerable, a
	/// result set can be walked with foreach.
	/// </summary>
	[global::System.Runtime.InteropServices.Guid("35AD192F-87F0-4936-A3FD-74CD3F2D6E68")]
	[global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | global::System.Runtime.InteropServices.TypeLibTypeFlags.FDual | global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
	[global::System.Runtime.InteropServices.ComImport]
	public interface IQueryResultSet4 : ISFCom4, global::System.Collections.IEnumerable
	{
		// members that 277's CTIAppExchange calls (DispIds as 277's copy of this interface gives them)
		[global::System.Runtime.InteropServices.DispId(100)]
		SError Error { get; }
		/// <summary>
		/// A DispId ties each member to the number used when the call goes through IDispatch.
		/// Changing the number would send the call to a different member.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(20)]
		int Size { get; }

		/// <summary>
		/// DispId -4 is the standard COM number for the enumerator member. The custom marshaler
		/// wraps the IEnumVARIANT the COM object returns in an IEnumerator, so .NET enumeration
		/// works. The restricted flag hides this member from scripting clients.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(-4)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
		new global::System.Collections.IEnumerator GetEnumerator();
	}

	/// <summary>
	/// An imported dual COM interface for the session object, which builds on ISFCom4.
	/// ComConversionLoss marks that some type information could not be fully carried over into
	/// these declarations.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImport, global::System.Runtime.InteropServices.ComConversionLoss, global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | global::System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
	[global::System.Runtime.InteropServices.Guid("F62F0670-3CEF-463E-A484-4A7B48FD8D8D")]
	public interface ISForceSession4 : ISFCom4
	{
		// members that 277's CTIAppExchange calls (DispIds as 277's copy of this interface gives them)
		[global::System.Runtime.InteropServices.DispId(0x65)]
		string ErrorMessage { [return: global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] get; }
		/// <summary>
		/// The only string property here with a setter as well as a getter. The In and BStr
		/// attributes pass the value to COM as a BSTR.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(4)]
		string SessionId { [return: global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] get; [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] set; }
		[global::System.Runtime.InteropServices.DispId(5)]
		string UserId { [return: global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] get; }
		[global::System.Runtime.InteropServices.DispId(6)]
		string ServerUrl { [return: global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] get; }
		[global::System.Runtime.InteropServices.DispId(0x1a)]
		string UserFullName { [return: global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] get; }
		/// <summary>
		/// The unit of these timeout values is not stated in these declarations. It is whatever the
		/// COM implementation uses.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(70)]
		int HTTPConnectTimeout { get; set; }
		[global::System.Runtime.InteropServices.DispId(0x47)]
		int HTTPReceiveTimeout { get; set; }
		/// <summary>
		/// This property can only be set, so .NET code cannot read back its current value.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(0x51)]
		bool UseCache { set; }

		/// <summary>
		/// Strings are passed as BSTR. The bool result is marshaled with the runtime's default for
		/// bool on COM interfaces.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(1), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		bool Login([global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string username, [global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string password);

		[global::System.Runtime.InteropServices.DispId(14), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void SetServerUrl([global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string Url);

		[return: global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispId(7)]
		SObject4 CreateObject([global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string objectName);

		/// <summary>
		/// Returns the result-set object as a COM interface pointer, wrapped for .NET as
		/// QueryResultSet4, which can then be enumerated or given to the event provider.
		/// </summary>
		[return: global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispId(11)]
		QueryResultSet4 Query([global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string qString, bool async);

		/// <summary>
		/// idList is passed as a VARIANT, because UnmanagedType.Struct on an object parameter means
		/// a VARIANT. The caller can therefore pass an array or a single value, as the COM side
		/// accepts.
		/// </summary>
		[return: global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)]
		[global::System.Runtime.InteropServices.DispId(12), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		QueryResultSet4 Retrieve([global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string fieldList, [global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string EntityType, [global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] object idList, bool async);

		[return: global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispId(13)]
		QueryResultSet4 Search([global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string searchExpr, bool async);

		/// <summary>
		/// Update, Create, Refresh and Delete all take their objects as one VARIANT argument and
		/// return nothing directly.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(15), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void Update([global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] object sobjects, bool async);

		[global::System.Runtime.InteropServices.DispId(16), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void Create([global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] object sobjects, bool async);

		[global::System.Runtime.InteropServices.DispId(17), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void Refresh([global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] object sobjects, bool async);

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispId(18)]
		void Delete([global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] object sobjects, bool async);

		/// <summary>
		/// Has no parameters and no return value, so anything this call produces can only be read
		/// through other members of the session.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(20), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void GetUserInfo();

		[return: global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispId(31)]
		QueryResultSet4 GetUpdated([global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string EntityType, [global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] object startDate, [global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] object endDate, bool async);

		[global::System.Runtime.InteropServices.DispId(32), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)]
		QueryResultSet4 GetDeleted([global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string EntityType, [global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] object startDate, [global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] object endDate, bool async);

		[return: global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)]
		[global::System.Runtime.InteropServices.DispId(50), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		LocalizationContext4 GetLocalizationContext([global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr), global::System.Runtime.InteropServices.In] string appName, [global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr), global::System.Runtime.InteropServices.In] string version, [global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr), global::System.Runtime.InteropServices.In] string languageId);

		[global::System.Runtime.InteropServices.DispId(51), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void SetSoapHeader([global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string section, [global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string Name, [global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string Value);

		[global::System.Runtime.InteropServices.DispId(52), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void SetCookie([global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string Url, [global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string Name, [global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string Value);

		/// <summary>
		/// soapRequest is an optional, by-reference VARIANT. When the caller leaves it out, the
		/// marshaler fills the argument slot in the COM call.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(53), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
		string MakeHttpRequest([global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string Url, [global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string method, [global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string payload, [global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string saveResultFilename, bool async, bool convertToUTF16, [global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct), global::System.Runtime.InteropServices.Optional, global::System.Runtime.InteropServices.In] ref object soapRequest);

		/// <summary>
		/// Takes its credentials and session as three BSTR strings. Nothing comes back, so the
		/// results of the call are not returned to the caller.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispId(60)]
		void SyncOfflineDB([global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string un, [global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string pw, [global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string sid);

		[return: global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispId(61)]
		string QueryOfflineDB([global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string Query);

		[global::System.Runtime.InteropServices.DispId(62), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void ConfigOfflineDB();

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispId(65)]
		void CancelSync();

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispId(66)]
		bool ResolveDBErrors([global::System.Runtime.InteropServices.In] bool checkOnly);

		[return: global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispId(67)]
		string DoLookupSearch([global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr), global::System.Runtime.InteropServices.In] string EntityType, [global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr), global::System.Runtime.InteropServices.In] string searchString, [global::System.Runtime.InteropServices.In] bool doDefaultSearch, [global::System.Runtime.InteropServices.In] bool doSOSLQuery);

		[global::System.Runtime.InteropServices.DispId(68), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		SBriefcaseType SetBriefcase();

		[global::System.Runtime.InteropServices.DispId(74), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void Parse([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string @in);

		[global::System.Runtime.InteropServices.DispId(76), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void EmptyOfflineStore();

		/// <summary>
		/// The error value is passed with the In attribute, and langId is an optional VARIANT, so
		/// the call can be made without giving a language.
		/// </summary>
		[return: global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispId(78)]
		string GetErrorLabel([global::System.Runtime.InteropServices.In] SError Error, [global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct), global::System.Runtime.InteropServices.Optional, global::System.Runtime.InteropServices.In] object langId);

		[global::System.Runtime.InteropServices.DispId(79), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void SetProxyInfo([global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string username, [global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string password, [global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string Url, [global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string configUrl);

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispId(80)]
		void Upsert([global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string externalIdFieldname, [global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] object sobjects);

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispId(82)]
		void Undelete([global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] object sobjects, bool async);

		/// <summary>
		/// Has the same shape as Query, with a query string and an async flag, and returns the same
		/// result-set type.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispId(83)]
		[return: global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)]
		QueryResultSet4 QueryAll([global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string qString, bool async);

		[global::System.Runtime.InteropServices.DispId(86), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void DescribeSObjects([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] object types);

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispId(87)]
		void Merge([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] object mergeRequests, bool async);

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispId(90)]
		[return: global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)]
		TabSetCollection4 GetTabSets([global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct), global::System.Runtime.InteropServices.Optional, global::System.Runtime.InteropServices.In] object Refresh);

		/// <summary>
		/// Marked hidden in the type library, so tools that list the interface do not show it, but
		/// it can still be called through its DispId.
		/// </summary>
		[return: global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
		[global::System.Runtime.InteropServices.DispId(91)]
		QueryResultSet4 GetOfflineData([global::System.Runtime.InteropServices.In] bool reset, [global::System.Runtime.InteropServices.In] bool userRequested, [global::System.Runtime.InteropServices.In] bool async);

		/// <summary>
		/// Also hidden. It takes a token string, marshaled as an In BSTR, together with an async
		/// flag, and returns nothing.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispId(92), global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
		void AckOfflineData([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string Token, [global::System.Runtime.InteropServices.In] bool async);
	}
}
