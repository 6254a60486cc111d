/*
 * Holds references to the child controls of a user control and wires grid events as the grids are
 * assigned. Fifteen GridView properties each unhook their Sorting and RowDataBound handlers from
 * the grid they held, store the new grid, then hook the same handlers to it. The HtmlIframe and
 * HtmlGenericControl properties only store and return a reference. Except for the employee pair,
 * each set has an iframe, a div, a grid and a generic element, such as iframeQueue, divQueue,
 * gridQueue and queue. Every setter is marked Synchronized, so all of them lock the same control
 * instance, while the getters never lock. Handlers are hooked only when the property setter runs,
 * so a grid must be assigned through its property for its sort and row events to reach this
 * control.
 */
namespace DalvoRia {
    public partial class usercontrols_FlexGridDeviceSelection : global::System.Web.UI.UserControl {
        
        /// <summary>
        /// gridEmployee 控件。
        /// </summary>
        protected virtual global::System.Web.UI.WebControls.GridView gridEmployee {
            // Returns the stored grid without taking the lock the setter holds. It returns null
            // until a grid is assigned, and a read that races a setter on another thread may see
            // either the old grid or the new one.
            get {
                return this._gridEmployee;
            }
            // Synchronized on an instance member makes the runtime lock on this control object for
            // the whole setter. Two assignments therefore cannot interleave their detach, store
            // and attach steps. Because the lock is the instance, this setter also waits on any
            // other property setter of the same control.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                // Needed because the backing field is null before the first assignment, and
                // removing a handler through a null reference would throw NullReferenceException.
                if ((this._gridEmployee != null)) {
                    // A newly built delegate can remove the earlier one because delegate equality
                    // compares target and method, not the delegate instance. After this the
                    // outgoing grid no longer calls into this control when its rows are bound.
                    this._gridEmployee.RowDataBound -= new global::System.Web.UI.WebControls.GridViewRowEventHandler(this.gridEmployee_RowDataBound);
                    this._gridEmployee.Sorting -= new global::System.Web.UI.WebControls.GridViewSortEventHandler(this.gridEmployee_Sorting);
                }
                // The store sits between detach and attach, so handlers are never hooked to the
                // old and new grid at once. Trace: assign grid A, then A again, then B. After the
                // first A, A has one handler per event. The second A removes one and adds one, so
                // the count stays at one rather than two. After B, A has none and B has one.
                this._gridEmployee = value;
                // Assigning null stops after the detach step. The old grid is left unhooked and
                // nothing new is wired, so nothing here handles sorting or row binding until
                // another grid is assigned.
                if ((this._gridEmployee != null)) {
                    // Hooking in the setter means any code that assigns this property gets the
                    // handlers. Writing the backing field directly, or overriding this virtual
                    // property without calling base, would leave the grid with no RowDataBound or
                    // Sorting handler here.
                    this._gridEmployee.RowDataBound += new global::System.Web.UI.WebControls.GridViewRowEventHandler(this.gridEmployee_RowDataBound);
                    this._gridEmployee.Sorting += new global::System.Web.UI.WebControls.GridViewSortEventHandler(this.gridEmployee_Sorting);
                }
            }
        }
        
        /// <summary>
        /// employee 控件。
        /// </summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl employee {
            // A plain accessor that returns the stored element, or null before one is assigned.
            // Unlike the grids, it carries no event subscriptions, so swapping the element needs
            // no cleanup.
            get {
                return this._employee;
            }
            // This setter only stores a field, yet it still locks on the control instance. It
            // shares that lock with every other setter, so it can block while a grid setter on
            // another thread rewires events.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                // Any value, null included, is stored as given with no check, so code that reads
                // the property must handle null.
                this._employee = value;
            }
        }
        
        /// <summary>
        /// iframeQueue 控件。
        /// </summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlIframe iframeQueue {
            // Returns the stored iframe reference as is. No handlers are attached to iframes in
            // these properties, so replacing one affects nothing but the reference.
            get {
                return this._iframeQueue;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                // A bare store under the instance lock. The lock orders it against other setters,
                // but the unlocked getter may still read the earlier value.
                this._iframeQueue = value;
            }
        }
        
        /// <summary>
        /// divQueue 控件。
        /// </summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl divQueue {
            get {
                // Returns the div reference held for the queue set. Nothing in the accessor ties
                // it to iframeQueue or gridQueue, so each of the three can be replaced on its own.
                return this._divQueue;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._divQueue = value;
            }
        }
        
        /// <summary>
        /// gridQueue 控件。
        /// </summary>
        protected virtual global::System.Web.UI.WebControls.GridView gridQueue {
            // Returns the queue grid, or null until one is assigned. The same reference is used
            // for the detach step when a new grid replaces it.
            get {
                return this._gridQueue;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                // The guard skips the unhooking when no grid has been assigned yet, which avoids a
                // null dereference on the first set.
                if ((this._gridQueue != null)) {
                    // Both removals name the same methods as the additions below. If one side is
                    // renamed and the other is not, the removal matches nothing, and the old grid
                    // keeps calling into this control.
                    this._gridQueue.RowDataBound -= new global::System.Web.UI.WebControls.GridViewRowEventHandler(this.gridQueue_RowDataBound);
                    this._gridQueue.Sorting -= new global::System.Web.UI.WebControls.GridViewSortEventHandler(this.gridQueue_Sorting);
                }
                // Assigning the grid already held does not double the handlers. The lines above
                // remove one subscription per event and the lines below add one back, leaving
                // exactly one.
                this._gridQueue = value;
                if ((this._gridQueue != null)) {
                    // RowDataBound and Sorting are separate events, so the order in which they are
                    // hooked here does not change which handler runs for which event.
                    this._gridQueue.RowDataBound += new global::System.Web.UI.WebControls.GridViewRowEventHandler(this.gridQueue_RowDataBound);
                    this._gridQueue.Sorting += new global::System.Web.UI.WebControls.GridViewSortEventHandler(this.gridQueue_Sorting);
                }
            }
        }
        
        /// <summary>
        /// queue 控件。
        /// </summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl queue {
            // Plain getter for the queue element. It takes no lock, because reading a single
            // reference needs no coordination with the event wiring done by the grid setters.
            get {
                return this._queue;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                // Stores the element without touching any grid subscription.
                this._queue = value;
            }
        }
        
        /// <summary>
        /// iframeTrunk 控件。
        /// </summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlIframe iframeTrunk {
            get {
                // Returns the trunk iframe reference unchanged.
                return this._iframeTrunk;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._iframeTrunk = value;
            }
        }
        
        /// <summary>
        /// divTrunk 控件。
        /// </summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl divTrunk {
            get {
                // Returns the trunk div reference, or null if none has been set.
                return this._divTrunk;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._divTrunk = value;
            }
        }
        
        /// <summary>
        /// gridTrunk 控件。
        /// </summary>
        protected virtual global::System.Web.UI.WebControls.GridView gridTrunk {
            get {
                // Returns the trunk grid. Callers that raise or inspect its events should expect
                // gridTrunk_Sorting and gridTrunk_RowDataBound to be hooked only if the grid came
                // in through this property.
                return this._gridTrunk;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                // Sorting is unhooked before RowDataBound here, while gridEmployee does the
                // reverse. The two events are independent, so either order leaves the outgoing
                // grid fully detached.
                if ((this._gridTrunk != null)) {
                    this._gridTrunk.Sorting -= new global::System.Web.UI.WebControls.GridViewSortEventHandler(this.gridTrunk_Sorting);
                    this._gridTrunk.RowDataBound -= new global::System.Web.UI.WebControls.GridViewRowEventHandler(this.gridTrunk_RowDataBound);
                }
                // The store follows the full detach, so no path leaves the old trunk grid still
                // calling either handler after the setter returns.
                this._gridTrunk = value;
                // Null skips the attach step. A null assignment therefore only unhooks the old
                // grid and leaves this property empty.
                if ((this._gridTrunk != null)) {
                    this._gridTrunk.Sorting += new global::System.Web.UI.WebControls.GridViewSortEventHandler(this.gridTrunk_Sorting);
                    this._gridTrunk.RowDataBound += new global::System.Web.UI.WebControls.GridViewRowEventHandler(this.gridTrunk_RowDataBound);
                }
            }
        }
        
        /// <summary>
        /// trunk 控件。
        /// </summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl trunk {
            // Plain accessor for the trunk element, with no event wiring.
            get {
                return this._trunk;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._trunk = value;
            }
        }
        
        /// <summary>
        /// iframeDNIS 控件。
        /// </summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlIframe iframeDNIS {
            get {
                // Returns the DNIS iframe reference as stored.
                return this._iframeDNIS;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._iframeDNIS = value;
            }
        }
        
        /// <summary>
        /// divDNIS 控件。
        /// </summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl divDNIS {
            get {
                // Returns the DNIS div reference as stored.
                return this._divDNIS;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._divDNIS = value;
            }
        }
        
        /// <summary>
        /// gridDNIS 控件。
        /// </summary>
        protected virtual global::System.Web.UI.WebControls.GridView gridDNIS {
            get {
                // Returns the DNIS grid, or null before the first assignment.
                return this._gridDNIS;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                if ((this._gridDNIS != null)) {
                    // The sort handler here is GridDNIS_Sorting, with a capital G, while the row
                    // handler is gridDNIS_RowDataBound. The removal and the addition below must
                    // name exactly the same methods, or the old grid keeps a handler.
                    this._gridDNIS.Sorting -= new global::System.Web.UI.WebControls.GridViewSortEventHandler(this.GridDNIS_Sorting);
                    this._gridDNIS.RowDataBound -= new global::System.Web.UI.WebControls.GridViewRowEventHandler(this.gridDNIS_RowDataBound);
                }
                // Storing before the attach means the handlers always go onto the grid this
                // property will return next.
                this._gridDNIS = value;
                if ((this._gridDNIS != null)) {
                    // Hooks GridDNIS_Sorting and gridDNIS_RowDataBound to the new grid, one
                    // subscription each, provided the grid was not also wired some other way.
                    this._gridDNIS.Sorting += new global::System.Web.UI.WebControls.GridViewSortEventHandler(this.GridDNIS_Sorting);
                    this._gridDNIS.RowDataBound += new global::System.Web.UI.WebControls.GridViewRowEventHandler(this.gridDNIS_RowDataBound);
                }
            }
        }
        
        /// <summary>
        /// dnis 控件。
        /// </summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl dnis {
            // Plain getter for the DNIS element.
            get {
                return this._dnis;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._dnis = value;
            }
        }
        
        /// <summary>
        /// iframeAgentGroup 控件。
        /// </summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlIframe iframeAgentGroup {
            get {
                // Returns the agent group iframe reference.
                return this._iframeAgentGroup;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._iframeAgentGroup = value;
            }
        }
        
        /// <summary>
        /// divAgentGroup 控件。
        /// </summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl divAgentGroup {
            get {
                // Returns the agent group div reference.
                return this._divAgentGroup;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._divAgentGroup = value;
            }
        }
        
        /// <summary>
        /// gridAgentGroup 控件。
        /// </summary>
        protected virtual global::System.Web.UI.WebControls.GridView gridAgentGroup {
            get {
                // Returns the agent group grid. The setter below is the only place shown that
                // hooks its handlers.
                return this._gridAgentGroup;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                // Unhooks both handlers from the previous agent group grid. It is skipped on first
                // use, when the field is still null.
                if ((this._gridAgentGroup != null)) {
                    this._gridAgentGroup.Sorting -= new global::System.Web.UI.WebControls.GridViewSortEventHandler(this.gridAgentGroup_Sorting);
                    this._gridAgentGroup.RowDataBound -= new global::System.Web.UI.WebControls.GridViewRowEventHandler(this.gridAgentGroup_RowDataBound);
                }
                // Once this store is done, the previous grid has no handler from this control, and
                // the new grid is hooked as soon as the attach lines run.
                this._gridAgentGroup = value;
                if ((this._gridAgentGroup != null)) {
                    this._gridAgentGroup.Sorting += new global::System.Web.UI.WebControls.GridViewSortEventHandler(this.gridAgentGroup_Sorting);
                    // The attach runs under the same instance lock as the detach, so another
                    // thread assigning this property waits until both handlers are hooked.
                    this._gridAgentGroup.RowDataBound += new global::System.Web.UI.WebControls.GridViewRowEventHandler(this.gridAgentGroup_RowDataBound);
                }
            }
        }
        
        /// <summary>
        /// agentGroup 控件。
        /// </summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl agentGroup {
            // Plain accessor for the agent group element.
            get {
                return this._agentGroup;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._agentGroup = value;
            }
        }
        
        /// <summary>
        /// iframeExtensionGroup 控件。
        /// </summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlIframe iframeExtensionGroup {
            get {
                // Returns the extension group iframe reference.
                return this._iframeExtensionGroup;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._iframeExtensionGroup = value;
            }
        }
        
        /// <summary>
        /// divExtensionGroup 控件。
        /// </summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl divExtensionGroup {
            get {
                // Returns the extension group div reference.
                return this._divExtensionGroup;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._divExtensionGroup = value;
            }
        }
        
        /// <summary>
        /// gridExtensionGroup 控件。
        /// </summary>
        protected virtual global::System.Web.UI.WebControls.GridView gridExtensionGroup {
            get {
                // Returns the extension group grid, or null.
                return this._gridExtensionGroup;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                // The null guard protects the detach on first assignment, and also after a null
                // was stored earlier.
                if ((this._gridExtensionGroup != null)) {
                    this._gridExtensionGroup.Sorting -= new global::System.Web.UI.WebControls.GridViewSortEventHandler(this.gridExtensionGroup_Sorting);
                    this._gridExtensionGroup.RowDataBound -= new global::System.Web.UI.WebControls.GridViewRowEventHandler(this.gridExtensionGroup_RowDataBound);
                }
                // Trace: set grid X, then null, then X again. After the first set, X has one
                // handler per event. Null removes them and leaves the property empty. Setting X
                // again adds one of each.
                this._gridExtensionGroup = value;
                if ((this._gridExtensionGroup != null)) {
                    // Hooks gridExtensionGroup_Sorting and gridExtensionGroup_RowDataBound to the
                    // new grid, so sort requests and row binding on it run those methods.
                    this._gridExtensionGroup.Sorting += new global::System.Web.UI.WebControls.GridViewSortEventHandler(this.gridExtensionGroup_Sorting);
                    this._gridExtensionGroup.RowDataBound += new global::System.Web.UI.WebControls.GridViewRowEventHandler(this.gridExtensionGroup_RowDataBound);
                }
            }
        }
        
        /// <summary>
        /// extensionGroup 控件。
        /// </summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl extensionGroup {
            // Plain accessor for the extension group element.
            get {
                return this._extensionGroup;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._extensionGroup = value;
            }
        }
        
        /// <summary>
        /// iframeEmployeeGroup 控件。
        /// </summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlIframe iframeEmployeeGroup {
            get {
                // Returns the employee group iframe reference.
                return this._iframeEmployeeGroup;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._iframeEmployeeGroup = value;
            }
        }
        
        /// <summary>
        /// divEmployeeGroup 控件。
        /// </summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl divEmployeeGroup {
            get {
                // Returns the employee group div reference.
                return this._divEmployeeGroup;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._divEmployeeGroup = value;
            }
        }
        
        /// <summary>
        /// gridEmployeeGroup 控件。
        /// </summary>
        protected virtual global::System.Web.UI.WebControls.GridView gridEmployeeGroup {
            get {
                // Returns the employee group grid.
                return this._gridEmployeeGroup;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                if ((this._gridEmployeeGroup != null)) {
                    // Like gridEmployee, this grid unhooks RowDataBound first and then Sorting.
                    // The order has no effect, since each removal targets its own event.
                    this._gridEmployeeGroup.RowDataBound -= new global::System.Web.UI.WebControls.GridViewRowEventHandler(this.gridEmployeeGroup_RowDataBound);
                    this._gridEmployeeGroup.Sorting -= new global::System.Web.UI.WebControls.GridViewSortEventHandler(this.gridEmployeeGroup_Sorting);
                }
                // The same detach, store and attach order as the other grids keeps at most one
                // subscription per event on the grid that is held.
                this._gridEmployeeGroup = value;
                if ((this._gridEmployeeGroup != null)) {
                    // Hooks both employee group handlers. Without this step, binding data to the
                    // new grid would not run gridEmployeeGroup_RowDataBound.
                    this._gridEmployeeGroup.RowDataBound += new global::System.Web.UI.WebControls.GridViewRowEventHandler(this.gridEmployeeGroup_RowDataBound);
                    this._gridEmployeeGroup.Sorting += new global::System.Web.UI.WebControls.GridViewSortEventHandler(this.gridEmployeeGroup_Sorting);
                }
            }
        }
        
        /// <summary>
        /// employeeGroup 控件。
        /// </summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl employeeGroup {
            // Plain accessor for the employee group element.
            get {
                return this._employeeGroup;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._employeeGroup = value;
            }
        }
        
        /// <summary>
        /// iframeQueueGroup 控件。
        /// </summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlIframe iframeQueueGroup {
            get {
                // Returns the queue group iframe reference.
                return this._iframeQueueGroup;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._iframeQueueGroup = value;
            }
        }
        
        /// <summary>
        /// divQueueGroup 控件。
        /// </summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl divQueueGroup {
            get {
                // Returns the queue group div reference.
                return this._divQueueGroup;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._divQueueGroup = value;
            }
        }
        
        /// <summary>
        /// gridQueueGroup 控件。
        /// </summary>
        protected virtual global::System.Web.UI.WebControls.GridView gridQueueGroup {
            get {
                // Returns the queue group grid.
                return this._gridQueueGroup;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                if ((this._gridQueueGroup != null)) {
                    // Detaches the queue group handlers from the outgoing grid, so a grid that is
                    // no longer held here cannot raise sort events into this control.
                    this._gridQueueGroup.Sorting -= new global::System.Web.UI.WebControls.GridViewSortEventHandler(this.gridQueueGroup_Sorting);
                    this._gridQueueGroup.RowDataBound -= new global::System.Web.UI.WebControls.GridViewRowEventHandler(this.gridQueueGroup_RowDataBound);
                }
                // Stores the new queue group grid while the instance lock is held.
                this._gridQueueGroup = value;
                if ((this._gridQueueGroup != null)) {
                    // Hooks the handlers to the grid just stored. If the same grid was reassigned,
                    // the detach above keeps the count at one.
                    this._gridQueueGroup.Sorting += new global::System.Web.UI.WebControls.GridViewSortEventHandler(this.gridQueueGroup_Sorting);
                    this._gridQueueGroup.RowDataBound += new global::System.Web.UI.WebControls.GridViewRowEventHandler(this.gridQueueGroup_RowDataBound);
                }
            }
        }
        
        /// <summary>
        /// queueGroup 控件。
        /// </summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl queueGroup {
            // Plain accessor for the queue group element.
            get {
                return this._queueGroup;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._queueGroup = value;
            }
        }
        
        /// <summary>
        /// iframeTrunkGroup 控件。
        /// </summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlIframe iframeTrunkGroup {
            get {
                // Returns the trunk group iframe reference.
                return this._iframeTrunkGroup;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._iframeTrunkGroup = value;
            }
        }
        
        /// <summary>
        /// divTrunkGroup 控件。
        /// </summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl divTrunkGroup {
            get {
                // Returns the trunk group div reference.
                return this._divTrunkGroup;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._divTrunkGroup = value;
            }
        }
        
        /// <summary>
        /// gridTrunkGroup 控件。
        /// </summary>
        protected virtual global::System.Web.UI.WebControls.GridView gridTrunkGroup {
            get {
                // Returns the trunk group grid.
                return this._gridTrunkGroup;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                // Runs only when a grid was previously held. Otherwise there is nothing to unhook.
                if ((this._gridTrunkGroup != null)) {
                    this._gridTrunkGroup.Sorting -= new global::System.Web.UI.WebControls.GridViewSortEventHandler(this.gridTrunkGroup_Sorting);
                    this._gridTrunkGroup.RowDataBound -= new global::System.Web.UI.WebControls.GridViewRowEventHandler(this.gridTrunkGroup_RowDataBound);
                }
                // Storing between the two steps means the getter never returns a grid whose
                // handlers are still hooked to a replaced one.
                this._gridTrunkGroup = value;
                if ((this._gridTrunkGroup != null)) {
                    // Hooks the trunk group sort and row handlers to the new grid.
                    this._gridTrunkGroup.Sorting += new global::System.Web.UI.WebControls.GridViewSortEventHandler(this.gridTrunkGroup_Sorting);
                    this._gridTrunkGroup.RowDataBound += new global::System.Web.UI.WebControls.GridViewRowEventHandler(this.gridTrunkGroup_RowDataBound);
                }
            }
        }
        
        /// <summary>
        /// trunkGroup 控件。
        /// </summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl trunkGroup {
            // Plain accessor for the trunk group element.
            get {
                return this._trunkGroup;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._trunkGroup = value;
            }
        }
        
        /// <summary>
        /// iframeDNISGroup 控件。
        /// </summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlIframe iframeDNISGroup {
            get {
                // Returns the DNIS group iframe reference.
                return this._iframeDNISGroup;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._iframeDNISGroup = value;
            }
        }
        
        /// <summary>
        /// divDNISGroup 控件。
        /// </summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl divDNISGroup {
            get {
                // Returns the DNIS group div reference.
                return this._divDNISGroup;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._divDNISGroup = value;
            }
        }
        
        /// <summary>
        /// gridDNISGroup 控件。
        /// </summary>
        protected virtual global::System.Web.UI.WebControls.GridView gridDNISGroup {
            get {
                // Returns the DNIS group grid.
                return this._gridDNISGroup;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                // Unlike gridDNIS, this grid's sort handler is gridDNISGroup_Sorting in lower
                // case. Each removal must keep naming the exact method its matching addition uses.
                if ((this._gridDNISGroup != null)) {
                    this._gridDNISGroup.Sorting -= new global::System.Web.UI.WebControls.GridViewSortEventHandler(this.gridDNISGroup_Sorting);
                    this._gridDNISGroup.RowDataBound -= new global::System.Web.UI.WebControls.GridViewRowEventHandler(this.gridDNISGroup_RowDataBound);
                }
                // Stores the new DNIS group grid after both removals.
                this._gridDNISGroup = value;
                if ((this._gridDNISGroup != null)) {
                    // Hooks one Sorting and one RowDataBound handler to the grid just stored.
                    this._gridDNISGroup.Sorting += new global::System.Web.UI.WebControls.GridViewSortEventHandler(this.gridDNISGroup_Sorting);
                    this._gridDNISGroup.RowDataBound += new global::System.Web.UI.WebControls.GridViewRowEventHandler(this.gridDNISGroup_RowDataBound);
                }
            }
        }
        
        /// <summary>
        /// dnisGroup 控件。
        /// </summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl dnisGroup {
            // Plain accessor for the DNIS group element.
            get {
                return this._dnisGroup;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._dnisGroup = value;
            }
        }
        
        /// <summary>
        /// iframeMakeBusy 控件。
        /// </summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlIframe iframeMakeBusy {
            get {
                // Returns the make busy iframe reference.
                return this._iframeMakeBusy;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._iframeMakeBusy = value;
            }
        }
        
        /// <summary>
        /// divMakeBusy 控件。
        /// </summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl divMakeBusy {
            get {
                // Returns the make busy div reference.
                return this._divMakeBusy;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._divMakeBusy = value;
            }
        }
        
        /// <summary>
        /// gridMakeBusy 控件。
        /// </summary>
        protected virtual global::System.Web.UI.WebControls.GridView gridMakeBusy {
            get {
                // Returns the make busy grid.
                return this._gridMakeBusy;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                // Skipped when no grid has been assigned yet, which keeps the first assignment
                // from dereferencing null.
                if ((this._gridMakeBusy != null)) {
                    this._gridMakeBusy.Sorting -= new global::System.Web.UI.WebControls.GridViewSortEventHandler(this.gridMakeBusy_Sorting);
                    this._gridMakeBusy.RowDataBound -= new global::System.Web.UI.WebControls.GridViewRowEventHandler(this.gridMakeBusy_RowDataBound);
                }
                // Keeps the single-subscription rule: the old grid is left with none, and the new
                // grid gets exactly one per event.
                this._gridMakeBusy = value;
                if ((this._gridMakeBusy != null)) {
                    // Hooks the make busy handlers, so sorting the new grid runs
                    // gridMakeBusy_Sorting.
                    this._gridMakeBusy.Sorting += new global::System.Web.UI.WebControls.GridViewSortEventHandler(this.gridMakeBusy_Sorting);
                    this._gridMakeBusy.RowDataBound += new global::System.Web.UI.WebControls.GridViewRowEventHandler(this.gridMakeBusy_RowDataBound);
                }
            }
        }
        
        /// <summary>
        /// makeBusy 控件。
        /// </summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl makeBusy {
            // Plain accessor for the make busy element.
            get {
                return this._makeBusy;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._makeBusy = value;
            }
        }
        
        /// <summary>
        /// iframeAccountCodes 控件。
        /// </summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlIframe iframeAccountCodes {
            get {
                // Returns the account codes iframe reference.
                return this._iframeAccountCodes;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._iframeAccountCodes = value;
            }
        }
        
        /// <summary>
        /// divAccountCodes 控件。
        /// </summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl divAccountCodes {
            get {
                // Returns the account codes div reference.
                return this._divAccountCodes;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._divAccountCodes = value;
            }
        }
        
        /// <summary>
        /// gridAccountCodes 控件。
        /// </summary>
        protected virtual global::System.Web.UI.WebControls.GridView gridAccountCodes {
            get {
                // Returns the account codes grid.
                return this._gridAccountCodes;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                // Unhooks the account codes handlers from the previous grid, if there was one.
                if ((this._gridAccountCodes != null)) {
                    this._gridAccountCodes.Sorting -= new global::System.Web.UI.WebControls.GridViewSortEventHandler(this.gridAccountCodes_Sorting);
                    this._gridAccountCodes.RowDataBound -= new global::System.Web.UI.WebControls.GridViewRowEventHandler(this.gridAccountCodes_RowDataBound);
                }
                // Stores the new account codes grid under the instance lock.
                this._gridAccountCodes = value;
                if ((this._gridAccountCodes != null)) {
                    // Hooks both handlers. A null assignment never reaches this line, so an
                    // emptied property carries no subscriptions.
                    this._gridAccountCodes.Sorting += new global::System.Web.UI.WebControls.GridViewSortEventHandler(this.gridAccountCodes_Sorting);
                    this._gridAccountCodes.RowDataBound += new global::System.Web.UI.WebControls.GridViewRowEventHandler(this.gridAccountCodes_RowDataBound);
                }
            }
        }
        
        /// <summary>
        /// accountCodes 控件。
        /// </summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl accountCodes {
            // Plain accessor for the account codes element.
            get {
                return this._accountCodes;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._accountCodes = value;
            }
        }
        
        /// <summary>
        /// iframeANI 控件。
        /// </summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlIframe iframeANI {
            get {
                // Returns the ANI iframe reference.
                return this._iframeANI;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._iframeANI = value;
            }
        }
        
        /// <summary>
        /// divani 控件。
        /// </summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl divani {
            get {
                // Returns the div for the ANI set. Its name is lower case divani, unlike its
                // siblings, so code that refers to it must use that exact name.
                return this._divani;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._divani = value;
            }
        }
        
        /// <summary>
        /// gridANI 控件。
        /// </summary>
        protected virtual global::System.Web.UI.WebControls.GridView gridANI {
            get {
                // Returns the ANI grid.
                return this._gridANI;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                // Detaches gridANI_Sorting and gridANI_RowDataBound from the previous ANI grid,
                // when one is held.
                if ((this._gridANI != null)) {
                    this._gridANI.Sorting -= new global::System.Web.UI.WebControls.GridViewSortEventHandler(this.gridANI_Sorting);
                    this._gridANI.RowDataBound -= new global::System.Web.UI.WebControls.GridViewRowEventHandler(this.gridANI_RowDataBound);
                }
                // Stores the new ANI grid between detach and attach.
                this._gridANI = value;
                if ((this._gridANI != null)) {
                    // Hooks the ANI handlers to the new grid, one per event.
                    this._gridANI.Sorting += new global::System.Web.UI.WebControls.GridViewSortEventHandler(this.gridANI_Sorting);
                    this._gridANI.RowDataBound += new global::System.Web.UI.WebControls.GridViewRowEventHandler(this.gridANI_RowDataBound);
                }
            }
        }
        
        /// <summary>
        /// ani 控件。
        /// </summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl ani {
            // Plain accessor for the ANI element.
            get {
                return this._ani;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._ani = value;
            }
        }
        
        /// <summary>
        /// iframephonenumber 控件。
        /// </summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlIframe iframephonenumber {
            get {
                // Returns the phone number iframe. Its name is lower case iframephonenumber, while
                // its div and grid use mixed case.
                return this._iframephonenumber;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._iframephonenumber = value;
            }
        }
        
        /// <summary>
        /// divPhoneNumber 控件。
        /// </summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl divPhoneNumber {
            get {
                // Returns the phone number div reference.
                return this._divPhoneNumber;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._divPhoneNumber = value;
            }
        }
        
        /// <summary>
        /// gridPhoneNumber 控件。
        /// </summary>
        protected virtual global::System.Web.UI.WebControls.GridView gridPhoneNumber {
            get {
                // Returns the phone number grid.
                return this._gridPhoneNumber;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                // Unhooks the phone number handlers from the previous grid. It is skipped on first
                // assignment, when the field is null.
                if ((this._gridPhoneNumber != null)) {
                    this._gridPhoneNumber.Sorting -= new global::System.Web.UI.WebControls.GridViewSortEventHandler(this.gridPhoneNumber_Sorting);
                    this._gridPhoneNumber.RowDataBound -= new global::System.Web.UI.WebControls.GridViewRowEventHandler(this.gridPhoneNumber_RowDataBound);
                }
                // Stores the new phone number grid after the detach.
                this._gridPhoneNumber = value;
                if ((this._gridPhoneNumber != null)) {
                    // Hooks gridPhoneNumber_Sorting and gridPhoneNumber_RowDataBound to the new
                    // grid.
                    this._gridPhoneNumber.Sorting += new global::System.Web.UI.WebControls.GridViewSortEventHandler(this.gridPhoneNumber_Sorting);
                    this._gridPhoneNumber.RowDataBound += new global::System.Web.UI.WebControls.GridViewRowEventHandler(this.gridPhoneNumber_RowDataBound);
                }
            }
        }
        
        /// <summary>
        /// phoneNumber 控件。
        /// </summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl phoneNumber {
            // Plain accessor for the phone number element.
            get {
                return this._phoneNumber;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._phoneNumber = value;
            }
        }
        
        /// <summary>
        /// iframePhoneNumberGroup 控件。
        /// </summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlIframe iframePhoneNumberGroup {
            get {
                // Returns the phone number group iframe reference.
                return this._iframePhoneNumberGroup;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._iframePhoneNumberGroup = value;
            }
        }
        
        /// <summary>
        /// divPhoneNumberGroup 控件。
        /// </summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl divPhoneNumberGroup {
            get {
                // Returns the phone number group div reference.
                return this._divPhoneNumberGroup;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._divPhoneNumberGroup = value;
            }
        }
        
        /// <summary>
        /// gridPhoneNumberGroup 控件。
        /// </summary>
        protected virtual global::System.Web.UI.WebControls.GridView gridPhoneNumberGroup {
            get {
                // Returns the phone number group grid, the last of the fifteen grids kept by this
                // control.
                return this._gridPhoneNumberGroup;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                // Like every other grid setter, this checks for a held grid before removing its
                // handlers.
                if ((this._gridPhoneNumberGroup != null)) {
                    this._gridPhoneNumberGroup.Sorting -= new global::System.Web.UI.WebControls.GridViewSortEventHandler(this.gridPhoneNumberGroup_Sorting);
                    this._gridPhoneNumberGroup.RowDataBound -= new global::System.Web.UI.WebControls.GridViewRowEventHandler(this.gridPhoneNumberGroup_RowDataBound);
                }
                // Stores the new phone number group grid. Reassigning the same grid still leaves
                // one subscription per event.
                this._gridPhoneNumberGroup = value;
                if ((this._gridPhoneNumberGroup != null)) {
                    // Hooks the phone number group handlers to the grid just stored, completing
                    // the same detach, store and attach sequence every grid setter follows.
                    this._gridPhoneNumberGroup.Sorting += new global::System.Web.UI.WebControls.GridViewSortEventHandler(this.gridPhoneNumberGroup_Sorting);
                    this._gridPhoneNumberGroup.RowDataBound += new global::System.Web.UI.WebControls.GridViewRowEventHandler(this.gridPhoneNumberGroup_RowDataBound);
                }
            }
        }
        
        /// <summary>
        /// phoneNumberGroup 控件。
        /// </summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl phoneNumberGroup {
            // Plain accessor for the phone number group element, with no event wiring.
            get {
                return this._phoneNumberGroup;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._phoneNumberGroup = value;
            }
        }
    }
}
