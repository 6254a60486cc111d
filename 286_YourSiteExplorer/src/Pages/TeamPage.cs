/*
 * Edits one team: a name box and a reporting box bound to the team's Name and Reporting
 * properties, plus a membership control with member and non-member grids on its own tab. LoadState
 * registers these three bindings and then runs the base load. ResetState empties both boxes and
 * puts focus on the name box. The membership grids get their columns only on the first
 * initialization.
 */
namespace YourSiteExplorer.Pages
{
    using System.Windows.Forms;

    using jaltaRen.Configuration.BusinessObjects;

    using YourSiteExplorer.ObjectModel;
    using YourSiteExplorer.ObjectModel.Types;
    using YourSiteExplorer.Properties;

    public partial class TeamPage : DataGroupPageBase
    {

        System.ComponentModel.IContainer components;

        #region Constructor, Destructor, Overrides


        #region Constructors
        public TeamPage( ) : base( )
        {
            InitializeComponent( );
        }
        #endregion


        public override void ResetState( )
        {
            base.ResetState( );
            // The boxes are cleared after the base reset, and focus goes to the name box, which is
            // also where FocusFirstControl puts it.
            textBoxName.Text = string.Empty;
            textBoxName.Focus( );
            textBoxReporting.Text = string.Empty;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The base data source is cast with as, so this returns null when it is not a Team.
        /// </summary>
        public Team DataSource => base.DataSource as Team;

        #endregion Properties

        #region Methods
        public override void FocusFirstControl( )
        {
            textBoxName.Focus( );
        }



        public override void LoadState( )
        {
            BindingSuspended = true;

            // Binding is suspended and all bound controls are registered before the base LoadState
            // runs.
            AddBoundControl( new BindingInfo( textBoxName, "Name" ) );
            AddBoundControl( new BindingInfo( textBoxReporting, "Reporting" ) );
            // The membership control is registered together with its tab page.
            AddBoundControl( new BindingInfo( dualGridMembershipControl, false, true, false, tabPageMembership ) );

            base.LoadState( );
        }

        protected override void InitializeMembershipControlGrids( )
        {
            base.InitializeMembershipControlGrids( );
            // This check comes after the base call, so the base setup always runs, but columns are
            // loaded and the toolbar and tag are set only while the page is not yet loaded.
            if( IsLoaded )
            {
                return;
            }

            // Each grid of the membership control gets its columns from its own grid constant.
            LoadColumns( dualGridMembershipControl.GridMembers, MEMBER_GRID );
            LoadColumns( dualGridMembershipControl.GridNonMembers, NONMEMBER_GRID );
            dualGridMembershipControl.GridNonMembers.ShowToolStripTopContainer = true;
            dualGridMembershipControl.Tag = "Membership";
        }

        #endregion Methods : Protected : Grid
    }
}
