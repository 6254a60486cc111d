/*
 * Holds the server-side references to the device selection control's markup and its postback
 * settings. For each device category (subscriber, subscriber group, division, extension division,
 * node, site, supervisor, employee bus object, schedules, hunt group, port, callflow, team) there
 * is an iframe, a div, a GridView and an outer generic container. The GridView setters move event
 * wiring: when a grid is assigned, the sort and row-binding events (and Load for the employee
 * grid) are detached from the old grid and attached to the new one, so they reach this class's
 * matching handler methods. The public settings at the end keep their values in ViewState, and
 * each getter writes a default into ViewState the first time it is read.
 */
namespace DalvoRia
{
	using System;
	using System.Web;
	using System.Web.Security;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.WebControls.WebParts;
	using jaltaRen.Framework.Common;
	using jaltaRen.Framework.ContactCenterManagement;

	public partial class usercontrols_FlexGridDeviceSelection : System.Web.UI.UserControl
	{
		/// <summary>
		/// Reference to the subscriber iframe. Like every plain reference property here, it stores
		/// exactly what the setter receives, including null, and the getter hands it back
		/// unchanged. Being protected virtual, a derived class can override it.
		/// </summary>
		protected virtual System.Web.UI.HtmlControls.HtmlIframe iframeSubscriber
		{
			get
			{
				return _iframeSubscriber;
			}
			// MethodImplOptions.Synchronized makes this setter lock on the control instance while
			// it runs, so two threads assigning on the same instance take turns. The getter takes
			// no lock, so a read can overlap a write.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_iframeSubscriber = value;
			}
		}

		/// <summary>
		/// Div for the subscriber category. It is a plain stored reference with no event wiring.
		/// </summary>
		protected virtual System.Web.UI.HtmlControls.HtmlGenericControl divSubscriber
		{
			get
			{
				return _divSubscriber;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_divSubscriber = value;
			}
		}

		/// <summary>
		/// Unlike the plain references, assigning this grid also moves its event wiring, so the
		/// sort and row-binding handlers always follow whichever grid is currently stored. An
		/// override that does not call this setter would leave a new grid unwired.
		/// </summary>
		protected virtual System.Web.UI.WebControls.GridView gridSubscriber
		{
			get
			{
				return _gridSubscriber;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				// New delegate objects are built on every set. The later -= still removes the
				// earlier subscription because delegates compare equal when they share the same
				// target instance and method, not by object identity.
				GridViewSortEventHandler __gridSubscriber_Sorting = new GridViewSortEventHandler(gridSubscriber_Sorting);
				GridViewRowEventHandler __gridSubscriber_RowDataBound = new GridViewRowEventHandler(gridSubscriber_RowDataBound);
				// Detaching from the previous grid first stops it from calling into this control
				// after it is replaced. Assigning the same grid twice therefore leaves one
				// subscription rather than two, and the first assignment, when the field is still
				// null, skips this step.
				if ((_gridSubscriber != null))
				{
					_gridSubscriber.Sorting -= __gridSubscriber_Sorting;
					_gridSubscriber.RowDataBound -= __gridSubscriber_RowDataBound;
				}
				// Once the field is updated, the getter returns the new grid even if the attach
				// below is skipped.
				_gridSubscriber = value;
				// Assigning null detaches the old grid and ends here, leaving no grid wired for
				// this category.
				if ((_gridSubscriber != null))
				{
					// From here on, a sort request on the grid runs gridSubscriber_Sorting and
					// each row bound to data runs gridSubscriber_RowDataBound.
					_gridSubscriber.Sorting += __gridSubscriber_Sorting;
					_gridSubscriber.RowDataBound += __gridSubscriber_RowDataBound;
				}
			}
		}

		/// <summary>
		/// Outer container element for the subscriber category.
		/// </summary>
		protected virtual System.Web.UI.HtmlControls.HtmlGenericControl subscriber
		{
			get
			{
				return _subscriber;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_subscriber = value;
			}
		}

		/// <summary>
		/// Iframe for the subscriber group category. It is stored as given.
		/// </summary>
		protected virtual System.Web.UI.HtmlControls.HtmlIframe iframeSubscriberGroup
		{
			get
			{
				return _iframeSubscriberGroup;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_iframeSubscriberGroup = value;
			}
		}

		/// <summary>
		/// Div for the subscriber group category. It has no wiring.
		/// </summary>
		protected virtual System.Web.UI.HtmlControls.HtmlGenericControl divSubscriberGroup
		{
			get
			{
				return _divSubscriberGroup;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_divSubscriberGroup = value;
			}
		}

		/// <summary>
		/// Subscriber group grid. Its setter follows the same detach-then-attach pattern as the
		/// subscriber grid, routing Sorting and RowDataBound to the gridSubscriberGroup_ handlers.
		/// </summary>
		protected virtual System.Web.UI.WebControls.GridView gridSubscriberGroup
		{
			get
			{
				return _gridSubscriberGroup;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				GridViewSortEventHandler __gridSubscriberGroup_Sorting = new GridViewSortEventHandler(gridSubscriberGroup_Sorting);
				GridViewRowEventHandler __gridSubscriberGroup_RowDataBound = new GridViewRowEventHandler(gridSubscriberGroup_RowDataBound);
				// Skipped on the first assignment while the backing field is still null.
				if ((_gridSubscriberGroup != null))
				{
					_gridSubscriberGroup.Sorting -= __gridSubscriberGroup_Sorting;
					_gridSubscriberGroup.RowDataBound -= __gridSubscriberGroup_RowDataBound;
				}
				_gridSubscriberGroup = value;
				// A null value leaves the group grid without handlers.
				if ((_gridSubscriberGroup != null))
				{
					_gridSubscriberGroup.Sorting += __gridSubscriberGroup_Sorting;
					_gridSubscriberGroup.RowDataBound += __gridSubscriberGroup_RowDataBound;
				}
			}
		}

		/// <summary>
		/// Outer container element for the subscriber group category.
		/// </summary>
		protected virtual System.Web.UI.HtmlControls.HtmlGenericControl subscriberGroup
		{
			get
			{
				return _subscriberGroup;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_subscriberGroup = value;
			}
		}

		/// <summary>
		/// Iframe for the division category.
		/// </summary>
		protected virtual System.Web.UI.HtmlControls.HtmlIframe iframeDivision
		{
			get
			{
				return _iframeDivision;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_iframeDivision = value;
			}
		}

		/// <summary>
		/// Div for the division category.
		/// </summary>
		protected virtual System.Web.UI.HtmlControls.HtmlGenericControl divDivision
		{
			get
			{
				return _divDivision;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_divDivision = value;
			}
		}

		/// <summary>
		/// Division grid. Reassigning it moves the Sorting and RowDataBound subscriptions to the
		/// new instance, so only the grid currently stored raises gridDivision_Sorting and
		/// gridDivision_RowDataBound.
		/// </summary>
		protected virtual System.Web.UI.WebControls.GridView gridDivision
		{
			get
			{
				return _gridDivision;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				GridViewSortEventHandler __gridDivision_Sorting = new GridViewSortEventHandler(gridDivision_Sorting);
				GridViewRowEventHandler __gridDivision_RowDataBound = new GridViewRowEventHandler(gridDivision_RowDataBound);
				// Without this detach, a replaced division grid would still reach this control's
				// handlers while referenced.
				if ((_gridDivision != null))
				{
					_gridDivision.Sorting -= __gridDivision_Sorting;
					_gridDivision.RowDataBound -= __gridDivision_RowDataBound;
				}
				_gridDivision = value;
				if ((_gridDivision != null))
				{
					_gridDivision.Sorting += __gridDivision_Sorting;
					_gridDivision.RowDataBound += __gridDivision_RowDataBound;
				}
			}
		}

		/// <summary>
		/// Outer container element for the division category.
		/// </summary>
		protected virtual System.Web.UI.HtmlControls.HtmlGenericControl division
		{
			get
			{
				return _division;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_division = value;
			}
		}

		/// <summary>
		/// Iframe for the extension division category.
		/// </summary>
		protected virtual System.Web.UI.HtmlControls.HtmlIframe iframeExtnDiv
		{
			get
			{
				return _iframeExtnDiv;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_iframeExtnDiv = value;
			}
		}

		/// <summary>
		/// Div for the extension division category.
		/// </summary>
		protected virtual System.Web.UI.HtmlControls.HtmlGenericControl divExtnDiv
		{
			get
			{
				return _divExtnDiv;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_divExtnDiv = value;
			}
		}

		/// <summary>
		/// Extension division grid. Here RowDataBound is wired before Sorting; the order of
		/// subscription has no effect, because the two are separate events.
		/// </summary>
		protected virtual System.Web.UI.WebControls.GridView gridExtnDiv
		{
			get
			{
				return _gridExtnDiv;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				GridViewRowEventHandler __gridExtnDiv_RowDataBound = new GridViewRowEventHandler(gridExtnDiv_RowDataBound);
				GridViewSortEventHandler __gridExtnDiv_Sorting = new GridViewSortEventHandler(gridExtnDiv_Sorting);
				// The old grid loses both handlers before the field changes, so the handlers stay
				// attached only to the current grid.
				if ((_gridExtnDiv != null))
				{
					_gridExtnDiv.RowDataBound -= __gridExtnDiv_RowDataBound;
					_gridExtnDiv.Sorting -= __gridExtnDiv_Sorting;
				}
				_gridExtnDiv = value;
				if ((_gridExtnDiv != null))
				{
					_gridExtnDiv.RowDataBound += __gridExtnDiv_RowDataBound;
					_gridExtnDiv.Sorting += __gridExtnDiv_Sorting;
				}
			}
		}

		/// <summary>
		/// Outer container element for the extension division category.
		/// </summary>
		protected virtual System.Web.UI.HtmlControls.HtmlGenericControl extnDivision
		{
			get
			{
				return _extnDivision;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_extnDivision = value;
			}
		}

		/// <summary>
		/// Iframe for the node category. The name's lower-case "grid" is kept as declared.
		/// </summary>
		protected virtual System.Web.UI.HtmlControls.HtmlIframe iframegridNode
		{
			get
			{
				return _iframegridNode;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_iframegridNode = value;
			}
		}

		/// <summary>
		/// Div for the node category.
		/// </summary>
		protected virtual System.Web.UI.HtmlControls.HtmlGenericControl divNode
		{
			get
			{
				return _divNode;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_divNode = value;
			}
		}

		/// <summary>
		/// Node grid. Assigning it detaches gridNode_RowDataBound and gridNode_Sorting from any
		/// previous grid and attaches them to the new one. A null value leaves them detached.
		/// </summary>
		protected virtual System.Web.UI.WebControls.GridView gridNode
		{
			get
			{
				return _gridNode;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				GridViewRowEventHandler __gridNode_RowDataBound = new GridViewRowEventHandler(gridNode_RowDataBound);
				GridViewSortEventHandler __gridNode_Sorting = new GridViewSortEventHandler(gridNode_Sorting);
				if ((_gridNode != null))
				{
					_gridNode.RowDataBound -= __gridNode_RowDataBound;
					_gridNode.Sorting -= __gridNode_Sorting;
				}
				_gridNode = value;
				if ((_gridNode != null))
				{
					_gridNode.RowDataBound += __gridNode_RowDataBound;
					_gridNode.Sorting += __gridNode_Sorting;
				}
			}
		}

		/// <summary>
		/// Outer container element for the node category.
		/// </summary>
		protected virtual System.Web.UI.HtmlControls.HtmlGenericControl node
		{
			get
			{
				return _node;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_node = value;
			}
		}

		/// <summary>
		/// Iframe for the site category.
		/// </summary>
		protected virtual System.Web.UI.HtmlControls.HtmlIframe iframegridSite
		{
			get
			{
				return _iframegridSite;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_iframegridSite = value;
			}
		}

		/// <summary>
		/// Div for the site category.
		/// </summary>
		protected virtual System.Web.UI.HtmlControls.HtmlGenericControl divSite
		{
			get
			{
				return _divSite;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_divSite = value;
			}
		}

		/// <summary>
		/// Site grid. It has the same wiring as the node grid, pointing to gridSite_RowDataBound
		/// and gridSite_Sorting.
		/// </summary>
		protected virtual System.Web.UI.WebControls.GridView gridSite
		{
			get
			{
				return _gridSite;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				GridViewRowEventHandler __gridSite_RowDataBound = new GridViewRowEventHandler(gridSite_RowDataBound);
				GridViewSortEventHandler __gridSite_Sorting = new GridViewSortEventHandler(gridSite_Sorting);
				if ((_gridSite != null))
				{
					_gridSite.RowDataBound -= __gridSite_RowDataBound;
					_gridSite.Sorting -= __gridSite_Sorting;
				}
				_gridSite = value;
				// Attach only when a grid was supplied, since subscribing on null would throw a
				// NullReferenceException.
				if ((_gridSite != null))
				{
					_gridSite.RowDataBound += __gridSite_RowDataBound;
					_gridSite.Sorting += __gridSite_Sorting;
				}
			}
		}

		/// <summary>
		/// Outer container element for the site category.
		/// </summary>
		protected virtual System.Web.UI.HtmlControls.HtmlGenericControl site
		{
			get
			{
				return _site;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_site = value;
			}
		}

		/// <summary>
		/// Iframe for the supervisor category.
		/// </summary>
		protected virtual System.Web.UI.HtmlControls.HtmlIframe iframeSupervisor
		{
			get
			{
				return _iframeSupervisor;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_iframeSupervisor = value;
			}
		}

		/// <summary>
		/// Div for the supervisor category.
		/// </summary>
		protected virtual System.Web.UI.HtmlControls.HtmlGenericControl divSupervisor
		{
			get
			{
				return _divSupervisor;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_divSupervisor = value;
			}
		}

		/// <summary>
		/// Supervisor grid. Its sort and row-binding events follow the assigned instance through
		/// the detach-then-attach steps below.
		/// </summary>
		protected virtual System.Web.UI.WebControls.GridView gridSupervisor
		{
			get
			{
				return _gridSupervisor;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				GridViewSortEventHandler __gridSupervisor_Sorting = new GridViewSortEventHandler(gridSupervisor_Sorting);
				GridViewRowEventHandler __gridSupervisor_RowDataBound = new GridViewRowEventHandler(gridSupervisor_RowDataBound);
				if ((_gridSupervisor != null))
				{
					_gridSupervisor.Sorting -= __gridSupervisor_Sorting;
					_gridSupervisor.RowDataBound -= __gridSupervisor_RowDataBound;
				}
				_gridSupervisor = value;
				if ((_gridSupervisor != null))
				{
					_gridSupervisor.Sorting += __gridSupervisor_Sorting;
					_gridSupervisor.RowDataBound += __gridSupervisor_RowDataBound;
				}
			}
		}

		/// <summary>
		/// Outer container element for the supervisor category.
		/// </summary>
		protected virtual System.Web.UI.HtmlControls.HtmlGenericControl supervisor
		{
			get
			{
				return _supervisor;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_supervisor = value;
			}
		}

		/// <summary>
		/// Iframe for the employee bus object category.
		/// </summary>
		protected virtual System.Web.UI.HtmlControls.HtmlIframe iframeEmployeeBusObject
		{
			get
			{
				return _iframeEmployeeBusObject;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_iframeEmployeeBusObject = value;
			}
		}

		/// <summary>
		/// Div for the employee bus object category.
		/// </summary>
		protected virtual System.Web.UI.HtmlControls.HtmlGenericControl divEmployeeBusObject
		{
			get
			{
				return _divEmployeeBusObject;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_divEmployeeBusObject = value;
			}
		}

		/// <summary>
		/// Employee bus object grid. It is the only grid here that also wires Load, so three
		/// subscriptions move together when it is reassigned.
		/// </summary>
		protected virtual System.Web.UI.WebControls.GridView gridEmployeeBusObject
		{
			get
			{
				return _gridEmployeeBusObject;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				GridViewRowEventHandler __gridEmployeeBusObject_RowDataBound = new GridViewRowEventHandler(gridEmployeeBusObject_RowDataBound);
				// Load fires during the grid's own load phase, so gridEmployeeBusObject_Load runs
				// on each request in which this grid is in the control tree, separate from sorting
				// or binding.
				EventHandler __gridEmployeeBusObject_Load = new EventHandler(gridEmployeeBusObject_Load);
				GridViewSortEventHandler __gridEmployeeBusObject_Sorting = new GridViewSortEventHandler(gridEmployeeBusObject_Sorting);
				// All three handlers are removed from the previous grid before the swap, so none
				// of them can fire from a replaced instance.
				if ((_gridEmployeeBusObject != null))
				{
					_gridEmployeeBusObject.RowDataBound -= __gridEmployeeBusObject_RowDataBound;
					_gridEmployeeBusObject.Load -= __gridEmployeeBusObject_Load;
					_gridEmployeeBusObject.Sorting -= __gridEmployeeBusObject_Sorting;
				}
				_gridEmployeeBusObject = value;
				if ((_gridEmployeeBusObject != null))
				{
					_gridEmployeeBusObject.RowDataBound += __gridEmployeeBusObject_RowDataBound;
					_gridEmployeeBusObject.Load += __gridEmployeeBusObject_Load;
					_gridEmployeeBusObject.Sorting += __gridEmployeeBusObject_Sorting;
				}
			}
		}

		/// <summary>
		/// Outer container element for the employee bus object category. Its name is shortened to
		/// employeeBusObj, unlike its siblings.
		/// </summary>
		protected virtual System.Web.UI.HtmlControls.HtmlGenericControl employeeBusObj
		{
			get
			{
				return _employeeBusObj;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_employeeBusObj = value;
			}
		}

		/// <summary>
		/// Iframe declared alongside the schedules members. Its name does not follow the iframeX
		/// pattern used by the other categories, so a search for an iframeSchedule member finds
		/// nothing.
		/// </summary>
		protected virtual System.Web.UI.HtmlControls.HtmlIframe iframe1
		{
			get
			{
				return _iframe1;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_iframe1 = value;
			}
		}

		/// <summary>
		/// Div for the schedules category. Note the plural divSchedules next to the singular
		/// gridSchedule.
		/// </summary>
		protected virtual System.Web.UI.HtmlControls.HtmlGenericControl divSchedules
		{
			get
			{
				return _divSchedules;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_divSchedules = value;
			}
		}

		/// <summary>
		/// Schedule grid. Sorting and RowDataBound are rewired on each assignment to reach
		/// gridSchedule_Sorting and gridSchedule_RowDataBound.
		/// </summary>
		protected virtual System.Web.UI.WebControls.GridView gridSchedule
		{
			get
			{
				return _gridSchedule;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				GridViewSortEventHandler __gridSchedule_Sorting = new GridViewSortEventHandler(gridSchedule_Sorting);
				GridViewRowEventHandler __gridSchedule_RowDataBound = new GridViewRowEventHandler(gridSchedule_RowDataBound);
				if ((_gridSchedule != null))
				{
					_gridSchedule.Sorting -= __gridSchedule_Sorting;
					_gridSchedule.RowDataBound -= __gridSchedule_RowDataBound;
				}
				_gridSchedule = value;
				if ((_gridSchedule != null))
				{
					_gridSchedule.Sorting += __gridSchedule_Sorting;
					_gridSchedule.RowDataBound += __gridSchedule_RowDataBound;
				}
			}
		}

		/// <summary>
		/// Outer container element for the schedules category.
		/// </summary>
		protected virtual System.Web.UI.HtmlControls.HtmlGenericControl schedules
		{
			get
			{
				return _schedules;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_schedules = value;
			}
		}

		/// <summary>
		/// Iframe for the hunt group category.
		/// </summary>
		protected virtual System.Web.UI.HtmlControls.HtmlIframe iframeHuntGroup
		{
			get
			{
				return _iframeHuntGroup;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_iframeHuntGroup = value;
			}
		}

		/// <summary>
		/// Div for the hunt group category.
		/// </summary>
		protected virtual System.Web.UI.HtmlControls.HtmlGenericControl divHuntGroup
		{
			get
			{
				return _divHuntGroup;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_divHuntGroup = value;
			}
		}

		/// <summary>
		/// Hunt group grid. Its handlers move with each assignment, and assigning null removes
		/// them.
		/// </summary>
		protected virtual System.Web.UI.WebControls.GridView gridHuntGroup
		{
			get
			{
				return _gridHuntGroup;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				GridViewSortEventHandler __gridHuntGroup_Sorting = new GridViewSortEventHandler(gridHuntGroup_Sorting);
				GridViewRowEventHandler __gridHuntGroup_RowDataBound = new GridViewRowEventHandler(gridHuntGroup_RowDataBound);
				if ((_gridHuntGroup != null))
				{
					_gridHuntGroup.Sorting -= __gridHuntGroup_Sorting;
					_gridHuntGroup.RowDataBound -= __gridHuntGroup_RowDataBound;
				}
				_gridHuntGroup = value;
				if ((_gridHuntGroup != null))
				{
					_gridHuntGroup.Sorting += __gridHuntGroup_Sorting;
					_gridHuntGroup.RowDataBound += __gridHuntGroup_RowDataBound;
				}
			}
		}

		/// <summary>
		/// Outer container element for the hunt group category.
		/// </summary>
		protected virtual System.Web.UI.HtmlControls.HtmlGenericControl huntGroup
		{
			get
			{
				return _huntGroup;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_huntGroup = value;
			}
		}

		/// <summary>
		/// Iframe for the port category.
		/// </summary>
		protected virtual System.Web.UI.HtmlControls.HtmlIframe iframePort
		{
			get
			{
				return _iframePort;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_iframePort = value;
			}
		}

		/// <summary>
		/// Div for the port category.
		/// </summary>
		protected virtual System.Web.UI.HtmlControls.HtmlGenericControl divPort
		{
			get
			{
				return _divPort;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_divPort = value;
			}
		}

		/// <summary>
		/// Port grid. After a set, only the stored grid raises gridPort_Sorting and
		/// gridPort_RowDataBound.
		/// </summary>
		protected virtual System.Web.UI.WebControls.GridView gridPort
		{
			get
			{
				return _gridPort;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				GridViewSortEventHandler __gridPort_Sorting = new GridViewSortEventHandler(gridPort_Sorting);
				GridViewRowEventHandler __gridPort_RowDataBound = new GridViewRowEventHandler(gridPort_RowDataBound);
				if ((_gridPort != null))
				{
					_gridPort.Sorting -= __gridPort_Sorting;
					_gridPort.RowDataBound -= __gridPort_RowDataBound;
				}
				_gridPort = value;
				if ((_gridPort != null))
				{
					_gridPort.Sorting += __gridPort_Sorting;
					_gridPort.RowDataBound += __gridPort_RowDataBound;
				}
			}
		}

		/// <summary>
		/// Outer container element for the port category.
		/// </summary>
		protected virtual System.Web.UI.HtmlControls.HtmlGenericControl port
		{
			get
			{
				return _port;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_port = value;
			}
		}

		/// <summary>
		/// Iframe for the callflow category.
		/// </summary>
		protected virtual System.Web.UI.HtmlControls.HtmlIframe iframeCallflow
		{
			get
			{
				return _iframeCallflow;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_iframeCallflow = value;
			}
		}

		/// <summary>
		/// Div for the callflow category.
		/// </summary>
		protected virtual System.Web.UI.HtmlControls.HtmlGenericControl divCallflow
		{
			get
			{
				return _divCallflow;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_divCallflow = value;
			}
		}

		/// <summary>
		/// Callflow grid. It uses the same detach-then-attach wiring, bound to the gridCallflow_
		/// handlers.
		/// </summary>
		protected virtual System.Web.UI.WebControls.GridView gridCallflow
		{
			get
			{
				return _gridCallflow;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				GridViewSortEventHandler __gridCallflow_Sorting = new GridViewSortEventHandler(gridCallflow_Sorting);
				GridViewRowEventHandler __gridCallflow_RowDataBound = new GridViewRowEventHandler(gridCallflow_RowDataBound);
				if ((_gridCallflow != null))
				{
					_gridCallflow.Sorting -= __gridCallflow_Sorting;
					_gridCallflow.RowDataBound -= __gridCallflow_RowDataBound;
				}
				_gridCallflow = value;
				if ((_gridCallflow != null))
				{
					_gridCallflow.Sorting += __gridCallflow_Sorting;
					_gridCallflow.RowDataBound += __gridCallflow_RowDataBound;
				}
			}
		}

		/// <summary>
		/// Outer container element for the callflow category.
		/// </summary>
		protected virtual System.Web.UI.HtmlControls.HtmlGenericControl callflow
		{
			get
			{
				return _callflow;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_callflow = value;
			}
		}

		/// <summary>
		/// Iframe for the team category.
		/// </summary>
		protected virtual System.Web.UI.HtmlControls.HtmlIframe iframeTeam
		{
			get
			{
				return _iframeTeam;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_iframeTeam = value;
			}
		}

		/// <summary>
		/// Div for the team category.
		/// </summary>
		protected virtual System.Web.UI.HtmlControls.HtmlGenericControl divTeam
		{
			get
			{
				return _divTeam;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_divTeam = value;
			}
		}

		/// <summary>
		/// Team grid. This is the last of the wired grids; its setter moves gridTeam_Sorting and
		/// gridTeam_RowDataBound to the assigned instance.
		/// </summary>
		protected virtual System.Web.UI.WebControls.GridView gridTeam
		{
			get
			{
				return _gridTeam;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				GridViewSortEventHandler __gridTeam_Sorting = new GridViewSortEventHandler(gridTeam_Sorting);
				GridViewRowEventHandler __gridTeam_RowDataBound = new GridViewRowEventHandler(gridTeam_RowDataBound);
				if ((_gridTeam != null))
				{
					_gridTeam.Sorting -= __gridTeam_Sorting;
					_gridTeam.RowDataBound -= __gridTeam_RowDataBound;
				}
				_gridTeam = value;
				if ((_gridTeam != null))
				{
					_gridTeam.Sorting += __gridTeam_Sorting;
					_gridTeam.RowDataBound += __gridTeam_RowDataBound;
				}
			}
		}

		/// <summary>
		/// Outer container element for the team category.
		/// </summary>
		protected virtual System.Web.UI.HtmlControls.HtmlGenericControl team
		{
			get
			{
				return _team;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_team = value;
			}
		}

		/// <summary>
		/// Despite its name, this is an HtmlGenericControl, not a GridView, so it has no sort or
		/// row events to wire and its setter only stores the reference.
		/// </summary>
		protected virtual System.Web.UI.HtmlControls.HtmlGenericControl gridDeviceTabs
		{
			get
			{
				return _gridDeviceTabs;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_gridDeviceTabs = value;
			}
		}

		/// <summary>
		/// Container element reference for the error section. It is stored as given, with no
		/// wiring.
		/// </summary>
		protected virtual System.Web.UI.HtmlControls.HtmlGenericControl divErrorSection
		{
			get
			{
				return _divErrorSection;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_divErrorSection = value;
			}
		}

		/// <summary>
		/// Casts the request's HttpApplication to the site's global_asax type so its members can be
		/// used with static typing. The explicit cast throws InvalidCastException if the instance
		/// is of any other type.
		/// </summary>
		protected global::ASP.global_asax ApplicationInstance
		{
			get { return ((global::ASP.global_asax)(Context.ApplicationInstance)); }
		}

		/// <summary>
		/// Kept in ViewState so the value survives postbacks of this control. It defaults to 0.
		/// </summary>
		public int MediaServerFamily
		{
			get
			{
				// Reading the property when no value exists writes 0 into ViewState, so even a
				// read adds an entry that can travel with the page's view state.
				if (ViewState["ucMediaServerFamily"] == null) { ViewState["ucMediaServerFamily"] = 0; }
				return Convert.ToInt32(ViewState["ucMediaServerFamily"]);
			}
			set
			{
				ViewState["ucMediaServerFamily"] = value;
			}
		}

		/// <summary>
		/// The default is stored as the string "false", while the setter stores a bool.
		/// Convert.ToBoolean accepts both, reading the string case-insensitively, so the getter
		/// returns false until a value is set.
		/// </summary>
		public bool IsCallAccounting
		{
			get
			{
				if (ViewState["ucIsCA"] == null) { ViewState["ucIsCA"] = "false"; }
				return Convert.ToBoolean(ViewState["ucIsCA"]);
			}
			set
			{
				ViewState["ucIsCA"] = value;
			}
		}

		/// <summary>
		/// Follows the same ViewState pattern as IsCallAccounting, under its own key and with a
		/// default of false.
		/// </summary>
		public bool IsLifeCycle
		{
			get
			{
				if (ViewState["ucIsLifeCycle"] == null) { ViewState["ucIsLifeCycle"] = "false"; }
				return Convert.ToBoolean(ViewState["ucIsLifeCycle"]);
			}
			set
			{
				ViewState["ucIsLifeCycle"] = value;
			}
		}

		/// <summary>
		/// Follows the same ViewState pattern, defaulting to false on first read and keeping the
		/// set value across postbacks.
		/// </summary>
		public bool IsFlexibleReporting
		{
			get
			{
				if (ViewState["ucIsFlexibleReporting"] == null) { ViewState["ucIsFlexibleReporting"] = "false"; }
				return Convert.ToBoolean(ViewState["ucIsFlexibleReporting"]);
			}
			set
			{
				ViewState["ucIsFlexibleReporting"] = value;
			}
		}

		/// <summary>
		/// Defaults to false. Once true is stored, the value persists in this control's ViewState
		/// until it is set again.
		/// </summary>
		public bool SupportsMultiSelect
		{
			get
			{
				if (ViewState["ucSupportsMultiSelect"] == null) { ViewState["ucSupportsMultiSelect"] = "false"; }
				return Convert.ToBoolean(ViewState["ucSupportsMultiSelect"]);
			}
			set
			{
				ViewState["ucSupportsMultiSelect"] = value;
			}
		}

		/// <summary>
		/// Sort expression kept in ViewState across postbacks. On first read it is seeded with
		/// "Reporting", so the getter returns "Reporting" until something else is assigned.
		/// </summary>
		public string SortExpression
		{
			get
			{
				if (ViewState["ucDeviceSortExpression"] == null) { ViewState["ucDeviceSortExpression"] = "Reporting"; }
				// Convert.ToString returns the stored string as is. Because the getter seeds a
				// default first, it never sees a missing entry; if null is assigned, the next read
				// seeds "Reporting" again.
				return Convert.ToString(ViewState["ucDeviceSortExpression"]);
			}
			set
			{
				ViewState["ucDeviceSortExpression"] = value;
			}
		}

		/// <summary>
		/// Defaults to false through the same seed-on-read ViewState pattern as the other flags.
		/// </summary>
		public bool IsMissingDevices
		{
			get
			{
				if (ViewState["ucIsMissingDevices"] == null) { ViewState["ucIsMissingDevices"] = "false"; }
				return Convert.ToBoolean(ViewState["ucIsMissingDevices"]);
			}
			set
			{
				ViewState["ucIsMissingDevices"] = value;
			}
		}

		/// <summary>
		/// Holds the Profile instance for easier access within the page
		/// </summary>
		/// <value>An instance of profile</value>
		protected System.Web.Profile.DefaultProfile Profile
		{
			// Casts Context.Profile on every read, without caching. A null profile comes back as
			// null, and a profile of any other type throws InvalidCastException.
			get { return ((System.Web.Profile.DefaultProfile)Context.Profile); }
		}



	}
}
