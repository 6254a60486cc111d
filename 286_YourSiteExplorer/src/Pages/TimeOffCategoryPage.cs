/*
 * Lists time-off types in a grouped, filterable grid with custom cell editors and adds new
 * time-off rows with default values. LoadState and ResetState each give the page a new
 * TimeOffCollection in m_collection. InitializeGrid applies grid options on every call, registers
 * the custom cell models once, loads the columns, and sets which columns cannot be grouped and
 * which are filtered on. SetGridToMode attaches the double-click handler and adds or removes the
 * key-press handler according to the layout. AddRowToGrid fills a new TimeOff with defaults before
 * the base method places the row.
 */
namespace YourSiteExplorer.Pages
{
    using jaltaRen.Configuration.BusinessObjects.CCS;
    using jaltaRen.CustomControls.CellModel;

    using Syncfusion.Windows.Forms.Grid;
    using Syncfusion.Windows.Forms.Grid.Grouping;

    using System;
    using System.Drawing;

    using YourSiteExplorer.ObjectModel;
    using YourSiteExplorer.ObjectModel.Types;
    using YourSiteExplorer.Properties;

    public partial class TimeOffCategoryPage : CategoryPageBase
    {

        System.ComponentModel.IContainer components;


        public TimeOffCategoryPage( )
            : base( )
        {
            InitializeComponent( );
        }


        public override Guid ID => App.TimeOffCategoryIdentifier;


        #region Methods

        public override void LoadState( )
        {
            // Binding is suspended and the new collection is assigned before the base load runs.
            BindingSuspended = true;
            m_collection = new TimeOffCollection( );

            base.LoadState( );
        }

        public override void ResetState( )
        {
            base.ResetState( );

            // The collection is replaced after the base reset has finished.
            m_collection = new TimeOffCollection( );
        }

        protected override void InitializeGrid( )
        {
            // The options below are set after the base setup on every call, so they override
            // whatever the base set.
            base.InitializeGrid( );

            //this gets rid of the "add new row" option
            //at the head and tail of each group
            groupingFilteredList.Grid.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;
            groupingFilteredList.Grid.TopLevelGroupOptions.ShowAddNewRecordAfterDetails = false;

            // Drop-down cells are turned off for the table as a whole.
            groupingFilteredList.Grid.TableOptions.AllowDropDownCell = false;

            // These two options keep the grid from building related child tables on its own and
            // from following a CurrencyManager position.
            groupingFilteredList.Grid.AutoPopulateRelations = false;
            groupingFilteredList.Grid.BindToCurrencyManager = false;

            //new column will be appended without sorting
            groupingFilteredList.Grid.SortPositionChangedBehavior =
                             GridListChangedInsertRemoveBehavior.DoNothing;

            // Records get no checkbox of their own.
            groupingFilteredList.ShowCheckBoxesForEachRecord = false;

            groupingFilteredList.ShowSearchToolBar = true;
            // Grouping is allowed, but the name and color columns are excluded from it further
            // down.
            groupingFilteredList.ShowGroupByToolBar = true;

            ((Syncfusion.Grouping.SourceListDescriptor)groupingFilteredList.Grid.TableDescriptor).Name
                                                        = Resources.TimeOff;

            #region Cell models
            // All seven models are added together in this block, so checking for "ColorControl"
            // alone stops a repeated InitializeGrid call from adding the set again.
            if( !groupingFilteredList.Grid.TableModel.CellModels.ContainsKey( "ColorControl" ) )
            {
                groupingFilteredList.Grid.TableModel.CellModels.Add( "ColorControl",
                                                    new ColorCellModel( groupingFilteredList.Grid.TableModel ) );

                groupingFilteredList.Grid.TableModel.CellModels.Add( "LongTimeSpanControl",
                                                    new LongTimespanCellModel( groupingFilteredList.Grid.TableModel ) );

                groupingFilteredList.Grid.TableModel.CellModels.Add( "DateTimeControl",
                                                     new DateTimeCellModel( groupingFilteredList.Grid.TableModel ) );

                // Each nullable model gets a value at the edge of its type's range: 255 for byte,
                // short.MinValue for short and float.MinValue for float.
                groupingFilteredList.Grid.TableModel.CellModels.Add( "NullableByte",
                                                      new NullableCellModel<byte>(
                                                          groupingFilteredList.Grid.TableModel,
                                                          255 ) );

                groupingFilteredList.Grid.TableModel.CellModels.Add( "NullableShort",
                                                      new NullableCellModel<short>(
                                                          groupingFilteredList.Grid.TableModel,
                                                          short.MinValue ) );

                groupingFilteredList.Grid.TableModel.CellModels.Add( "NullableFloat",
                                                      new NullableCellModel<float>(
                                                          groupingFilteredList.Grid.TableModel,
                                                          float.MinValue ) );

                groupingFilteredList.Grid.TableModel.CellModels.Add( "AccrualMethod",
                                                      new AccrualMethodCellModel(
                                                          groupingFilteredList.Grid.TableModel ) );
            }

            #endregion

            // Columns must be loaded before the name and color descriptors below are looked up by
            // property name.
            LoadColumns( );

            //these columns are not to be groupable
            groupingFilteredList.GridColumnDescriptorsNotToAllowGroupBy.Add(
                        groupingFilteredList.Grid.TableDescriptor.Columns[
                                    jaltaRen.Configuration.BusinessObjects.CCS.TimeOff.Properties.Name.Name] );
            // The color column is also kept out of grouping.
            groupingFilteredList.GridColumnDescriptorsNotToAllowGroupBy.Add(
                        groupingFilteredList.Grid.TableDescriptor.Columns[
                                jaltaRen.Configuration.BusinessObjects.CCS.TimeOff.Properties.Color.Name] );

            // The name column is the one the list filters on.
            groupingFilteredList.GridColumnDescriptorsToFilterOn.Add(
                        groupingFilteredList.Grid.TableDescriptor.Columns[
                                    jaltaRen.Configuration.BusinessObjects.CCS.TimeOff.Properties.Name.Name]);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Sets the desired display style. <see cref="DisplayLayout"/> The data grid
        /// will need to be re-initialized upon changing the display style.
        /// </summary>
        /// <param name="displayLayout">The desired <see cref="DisplayLayout"/> type. </param>
        /// <seealso cref="DisplayLayout"/>
        public override void SetGridToMode( DisplayLayout displayLayout )
        {
            // The handler is removed before it is added, so calling this method again leaves
            // exactly one double-click subscription, whatever the layout.
            groupingFilteredList.Grid.TableControl.CellDoubleClick
                -= OnRecordDoubleClicked;


            groupingFilteredList.Grid.TableControl.CellDoubleClick
                += OnRecordDoubleClicked;

            // Key presses are handled only outside the extended layout. The handler is removed
            // before it is added, so repeated calls attach it only once.
            if( displayLayout == DisplayLayout.Extended )
            {
                groupingFilteredList.Grid.TableControlKeyPress
                            -= Grid_TableControlKeyPress;
            }
            else
            {
                groupingFilteredList.Grid.TableControlKeyPress
                            -= Grid_TableControlKeyPress;
                groupingFilteredList.Grid.TableControlKeyPress
                            += new GridTableControlKeyPressEventHandler( Grid_TableControlKeyPress );
            }

            // Column appearance is applied after the handlers in every layout.
            SetColumnAppearance( );
        }

        protected override void AddRowToGrid( int pos )
        {
            // The new record starts with an empty name and is marked paid.
            TimeOff add = TimeOff.New( );
            add.Name = string.Empty;
            add.IsPaid = true;
            // DefaultColor is used unless it is int.MinValue; in that case the color becomes
            // LemonChiffon's ARGB value.
            add.Color = ( add.DefaultColor != int.MinValue ) ? add.DefaultColor
                                                       : Color.LemonChiffon.ToArgb( );
            // All four seniority and scheduling limits start switched off.
            add.IsMinimumSeniorityToQualifyLimited = false;
            add.IsMaximumSeniorityToQualifyLimited = false;
            add.IsMinimumSchedulingLimitLimited = false;
            add.IsMaximumSchedulingLimitLimited = false;

            // By default the schedulable amount is limited to a fixed annual amount of 80 hours,
            // which is not accrued.
            add.IsScheduleableAmountLimited = true;
            add.IsFixedAnnualAmount = true;
            add.FixedAnnualAmount = TimeSpan.FromHours( 80 );
            add.IsFixedAnnualAmountAccrued = false;
            add.FixedAnnualAmountAccrualMethod = 255;

            // Carry-over is also fixed, at 80 hours.
            add.IsFixedCarryOver = true;
            add.FixedCarryOverAmount = TimeSpan.FromHours( 80 );

            // The record goes into the data source before the base call, so the base method finds
            // it there when it handles position pos.
            DataSourceContainer.DataSource.Add( add );
            base.AddRowToGrid( pos );
        }

        public override void PageLoad( )
        {
            base.PageLoad( );
            // This is set after base.PageLoad, so the Import button is hidden whatever the base
            // code set.
            groupingFilteredList.ShowImportButton = false;
        }

        #endregion property-ish methods
    }
}
