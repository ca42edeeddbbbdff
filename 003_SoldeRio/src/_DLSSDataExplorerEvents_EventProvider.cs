/*
 * Connects .NET delegates to a COM server's connection-point events for the three events
 * ItemChanged, ReturnKeyDown and LeftButtonDoubleClick. Each added handler gets its own sink
 * helper, which is advised on the connection point, and the returned cookie is kept with the
 * helper. The connection point and the helper list are created together by Init on the first add.
 * They are cleared together when the last handler is removed or when the provider is finalized or
 * disposed. Every path that touches this shared state locks on the instance.
 */
namespace SoldeRio
{

using System.Runtime.InteropServices;

/// <summary>
/// Eventprovider class for SoldeRio._DLSSDataExplorerEvents.
/// </summary>
internal sealed partial class _DLSSDataExplorerEvents_EventProvider : global::SoldeRio._DLSSDataExplorerEvents_Event, global::System.IDisposable
{
	private global::System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;
	/// <summary>
	/// Null until the first add, and null again after the last removal or finalization; it is null
	/// exactly when m_ConnectionPoint is null.
	/// </summary>
	private global::System.Collections.ArrayList m_aEventSinkHelpers;
	/// <summary>
	/// Serves as the lazy-initialization flag: the add methods call Init while this is null.
	/// </summary>
	private global::System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;

	/// <summary>
	/// Constructor for the provider
	/// </summary>
	/// <param name="cpc">The IConnectionPointContainer object of the server object.</param>
	public _DLSSDataExplorerEvents_EventProvider(object cpc)
	{
		// The cast throws InvalidCastException if cpc does not implement the connection-point
		// container interface.
		this.m_ConnectionPointContainer = (global::System.Runtime.InteropServices.UCOMIConnectionPointContainer)cpc;
	}

	/// <summary>
	/// Initialize the connectionpoint
	/// </summary>
	private void Init()
	{
		global::System.Runtime.InteropServices.UCOMIConnectionPoint tmp;

		// The Guid(byte[]) constructor requires exactly 16 bytes; the resulting GUID selects the
		// event interface looked up below.
		global::System.Guid eventsGuid = new global::System.Guid(new byte[] { 0x1, 0x9d, 0xd7, 0xcc, 0x9, 0x8d, 0xd4, 0x47, 0xbb, 0x13, 0xe6, 0x18, 0xfa, 0x6f, 0x82, 0xb9 });
		// A failing HRESULT surfaces as an exception, so neither field is set and the next add
		// retries Init.
		this.m_ConnectionPointContainer.FindConnectionPoint(ref eventsGuid, out tmp);
		this.m_ConnectionPoint = (global::System.Runtime.InteropServices.UCOMIConnectionPoint)tmp;
		// A fresh list is created on each Init, so a re-created connection point starts with no
		// helpers.
		this.m_aEventSinkHelpers = new global::System.Collections.ArrayList();
	}
	

	/// <summary>
	/// Unadvises every sink helper still advised and releases the connection point. A finalizer
	/// must not throw, so a failure here is dropped.
	/// </summary>
	~_DLSSDataExplorerEvents_EventProvider()
	{
		lock (this)
		{
			try
			{
				// After Dispose or after the last handler is removed, the connection point is null
				// and nothing is left to release.
				if (null == this.m_ConnectionPoint)
					return;
				foreach (global::SoldeRio._DLSSDataExplorerEvents_SinkHelper sinkHelper in this.m_aEventSinkHelpers)
					this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
				// The fields are nulled before ReleaseComObject so that a later add goes through
				// Init again.
				global::System.Runtime.InteropServices.UCOMIConnectionPoint connectionPoint = this.m_ConnectionPoint;
				this.m_ConnectionPoint = null;
				m_aEventSinkHelpers = null;
				System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
			}
			catch (global::System.Exception)
			{
			}
		}
	}

	/// <summary>
	/// Runs the finalizer and suppresses later finalization
	/// </summary>
	public void Dispose()
	{
		// Finalize is protected on object, hence NonPublic; Invoke dispatches virtually, so this
		// runs the destructor body above.
		typeof(object).GetMethod("Finalize", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
		// Stops the garbage collector from running the destructor a second time.
		global::System.GC.SuppressFinalize(this);
	}

	#region _DLSSDataExplorerEvents_Event Members

	public void add_ItemChanged(global::SoldeRio._DLSSDataExplorerEvents_ItemChangedEventHandler _delegate)
	{
		lock (this)
		{
			if (null == this.m_ConnectionPoint)
				this.Init();

			// Each add gets its own helper and cookie, so adding the same delegate twice advises
			// twice.
			global::SoldeRio._DLSSDataExplorerEvents_SinkHelper sinkHelper = new global::SoldeRio._DLSSDataExplorerEvents_SinkHelper();

			int cookie;
			this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
			// The cookie is kept so that remove and the finalizer can Unadvise exactly this
			// helper.
			sinkHelper.m_dwCookie = cookie;
			sinkHelper.m_ItemChangedDelegate = _delegate;

			m_aEventSinkHelpers.Add(sinkHelper);
		}
	}

	public void remove_ItemChanged(global::SoldeRio._DLSSDataExplorerEvents_ItemChangedEventHandler _delegate)
	{
		lock (this)
		{
			// Nothing has been subscribed, or everything has already been released.
			if (null == m_aEventSinkHelpers)
				return;
			// The count is taken before RemoveAt; the break right after removal keeps the stale
			// count from indexing past the end.
			int count = m_aEventSinkHelpers.Count;
			for (int index = 0; index < count; ++index)
			{
				global::SoldeRio._DLSSDataExplorerEvents_SinkHelper sinkHelper = (global::SoldeRio._DLSSDataExplorerEvents_SinkHelper)this.m_aEventSinkHelpers[index];
				// Delegate Equals compares target and method, so a new delegate over the same
				// method and target matches; only the first match is removed.
				if (null != sinkHelper.m_ItemChangedDelegate && sinkHelper.m_ItemChangedDelegate.Equals(_delegate))
				{
					m_aEventSinkHelpers.RemoveAt(index);
					this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
					// The count is the size before removal. With count 1 the list is now empty, so
					// the connection point is released and both fields are reset. With count 2 one
					// helper remains and the connection point stays.
					if (count <= 1)
					{
						System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
						this.m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
					}
					break;
				}
			}
		}
	}

	/// <summary>
	/// Same flow as add_ItemChanged, storing the delegate in the ReturnKeyDown slot.
	/// </summary>
	public void add_ReturnKeyDown(global::SoldeRio._DLSSDataExplorerEvents_ReturnKeyDownEventHandler _delegate)
	{
		lock (this)
		{
			if (null == this.m_ConnectionPoint)
				this.Init();

			global::SoldeRio._DLSSDataExplorerEvents_SinkHelper sinkHelper = new global::SoldeRio._DLSSDataExplorerEvents_SinkHelper();

			int cookie;
			this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
			sinkHelper.m_dwCookie = cookie;
			sinkHelper.m_ReturnKeyDownDelegate = _delegate;

			m_aEventSinkHelpers.Add(sinkHelper);
		}
	}

	/// <summary>
	/// Matches only helpers whose ReturnKeyDown delegate is set, so helpers added for other events
	/// are skipped.
	/// </summary>
	public void remove_ReturnKeyDown(global::SoldeRio._DLSSDataExplorerEvents_ReturnKeyDownEventHandler _delegate)
	{
		lock (this)
		{
			if (null == m_aEventSinkHelpers)
				return;
			int count = m_aEventSinkHelpers.Count;
			for (int index = 0; index < count; ++index)
			{
				global::SoldeRio._DLSSDataExplorerEvents_SinkHelper sinkHelper = (global::SoldeRio._DLSSDataExplorerEvents_SinkHelper)this.m_aEventSinkHelpers[index];
				if (null != sinkHelper.m_ReturnKeyDownDelegate && sinkHelper.m_ReturnKeyDownDelegate.Equals(_delegate))
				{
					m_aEventSinkHelpers.RemoveAt(index);
					this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
					if (count <= 1)
					{
						System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
						this.m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
					}
					break;
				}
			}
		}
	}

	/// <summary>
	/// Same flow as the other adds, for LeftButtonDoubleClick.
	/// </summary>
	public void add_LeftButtonDoubleClick(global::SoldeRio._DLSSDataExplorerEvents_LeftButtonDoubleClickEventHandler _delegate)
	{
		lock (this)
		{
			if (null == this.m_ConnectionPoint)
				this.Init();

			global::SoldeRio._DLSSDataExplorerEvents_SinkHelper sinkHelper = new global::SoldeRio._DLSSDataExplorerEvents_SinkHelper();

			int cookie;
			this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
			sinkHelper.m_dwCookie = cookie;
			sinkHelper.m_LeftButtonDoubleClickDelegate = _delegate;

			m_aEventSinkHelpers.Add(sinkHelper);
		}
	}

	/// <summary>
	/// Same removal and release rule as the other removes, for LeftButtonDoubleClick.
	/// </summary>
	public void remove_LeftButtonDoubleClick(global::SoldeRio._DLSSDataExplorerEvents_LeftButtonDoubleClickEventHandler _delegate)
	{
		lock (this)
		{
			if (null == m_aEventSinkHelpers)
				return;
			int count = m_aEventSinkHelpers.Count;
			for (int index = 0; index < count; ++index)
			{
				global::SoldeRio._DLSSDataExplorerEvents_SinkHelper sinkHelper = (global::SoldeRio._DLSSDataExplorerEvents_SinkHelper)this.m_aEventSinkHelpers[index];
				if (null != sinkHelper.m_LeftButtonDoubleClickDelegate && sinkHelper.m_LeftButtonDoubleClickDelegate.Equals(_delegate))
				{
					m_aEventSinkHelpers.RemoveAt(index);
					this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
					if (count <= 1)
					{
						System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
						this.m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
					}
					break;
				}
			}
		}
	}

	/// <summary>
	/// The explicit interface events forward to the public accessors, so subscriptions made through
	/// the interface take the same lock and share the same helper list.
	/// </summary>
	event global::SoldeRio._DLSSDataExplorerEvents_ItemChangedEventHandler global::SoldeRio._DLSSDataExplorerEvents_Event.ItemChanged
	{
		add { this.add_ItemChanged(value); }
		remove { this.remove_ItemChanged(value); }
	}

	event global::SoldeRio._DLSSDataExplorerEvents_ReturnKeyDownEventHandler global::SoldeRio._DLSSDataExplorerEvents_Event.ReturnKeyDown
	{
		add { this.add_ReturnKeyDown(value); }
		remove { this.remove_ReturnKeyDown(value); }
	}

	event global::SoldeRio._DLSSDataExplorerEvents_LeftButtonDoubleClickEventHandler global::SoldeRio._DLSSDataExplorerEvents_Event.LeftButtonDoubleClick
	{
		add { this.add_LeftButtonDoubleClick(value); }
		remove { this.remove_LeftButtonDoubleClick(value); }
	}

	#endregion
}

}
