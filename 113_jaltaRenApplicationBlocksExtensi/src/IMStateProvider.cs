using System; 
using System.Windows.Forms;

namespace jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime 
{ 
	#region IMStateProvider - IM State Change Support Classes

	/// <summary>
	/// 	Singleton class that allows any container/list control to implement our IM State monitoring support
	/// 	This class can then be hooked up to other controls that control the IM State, such as the tree in the Contact 
	/// 	Center Monitor module.   
	/// </summary>
	public class IMStateProvider
	{
		private static IMStateProvider	    s_instance;
        private IIMStateProvider            m_provider;
		#region Singleton Class


		private IMStateProvider() {}
		public static IMStateProvider Instance
		{
			get
			{
				// Lazy creation has no lock, so two threads reaching here at once could each build
				// an instance; the first use should stay on one thread.
				if(s_instance == null)
				{
					s_instance = new IMStateProvider();
				}

				return s_instance;
			}
		}

		#endregion


        public void SetProvider(IIMStateProvider provider)
        {
            // Detaches any previous provider first, so replacing one never leaves two handlers
            // feeding the same event.
            this.ClearProvider();
            this.m_provider = provider;
            if (this.m_provider != null)
            {
                // Passing null leaves no provider, and the lookups then answer -1.
                this.m_provider.IMStateChanged += new EventHandler<IMStateChangedEventArgs>(m_provider_IMStateChanged);
            }
        }

        public IIMStateProvider Provider
        {
            get { return this.m_provider ; }
        }

        public void ClearProvider()
        {
            if (this.m_provider != null)
            {
                // Removing with a new delegate works because delegates compare equal by target and
                // method.
                this.m_provider.IMStateChanged -= new EventHandler<IMStateChangedEventArgs>(m_provider_IMStateChanged);
            }
            this.m_provider = null;
        }


        void m_provider_IMStateChanged(object sender, IMStateChangedEventArgs e)
        {
            this.OnIMStateChanged(e);
		}

		/// <summary>
        /// returns the IM State given the Extension, or a -1 if we don't know about that device from our provider
		/// 	The realtime code uses a 99% of the time that the device doesn't have an IM state, so return a number less than 0,
		/// 	since it doesn't actually matter what the state is, other than it isn't a known state already from our enumeration.
		/// </summary>
		public int GetIMStateForExtension(string extension)
		{
			// -1 means unknown, since it lies outside every defined IM state; callers should only
			// test for a negative value.
			int imState = -1;
            if (this.m_provider != null)
            {
                imState = this.m_provider.GetIMStateForExtension(extension);
            }
            return imState;
        }

        public int GetIMStateForEmployeeID(Guid employeeID)
        {
            int imState = -1;
            if (this.m_provider != null)
            {
                imState = this.m_provider.GetIMStateForEmployeeID(employeeID);
            }
            return imState;
        }

	
		protected void OnIMStateChanged(IMStateChangedEventArgs e)
		{
			// Raising with no subscribers would throw a null reference, so the call is skipped.
			if(this.IMStateChanged != null)
			this.IMStateChanged(this, e);
		}

		public event EventHandler<IMStateChangedEventArgs> IMStateChanged;

	
		/// <summary>
		/// IM Event object, stores the relevant data...
		/// </summary>
		public class IMStateChangedEventArgs : EventArgs
		{
			private string m_strExtension;
			private int m_IMState;
			private Guid m_employeeID;

			public IMStateChangedEventArgs(string extension, Guid employeeID, int IMState) 
			{
				this.m_strExtension = extension;
				this.m_employeeID = employeeID;
				this.m_IMState = IMState;
			}

			public int IMState 
			{
				get { return this.m_IMState; }
			}

			public Guid EmployeeID 
			{
				get { return this.m_employeeID; }
			}
			public string Extension 
			{
				get { return this.m_strExtension; }
			}
		}
	}
	#endregion //IMStateProvider - IM State Change Support Classes

}
