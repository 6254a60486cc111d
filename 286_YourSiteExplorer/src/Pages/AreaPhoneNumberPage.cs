/*
 * Edits an area code entry. LoadState binds a country selector, the area name and number text
 * boxes and a time-zone combo box, then calls DisabledForNonEntAdminInTenanting. The header shows
 * the area name text and is refreshed when the data source reports an AreaName change. Validation
 * errors are shown in the information bar.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.ObjectModel.Base;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;

namespace YourSiteExplorer.Pages
{
  public partial class AreaPhoneNumberPage : PhoneNumberPage
  {
    public AreaPhoneNumberPage()
    {
      InitializeComponent();
    }

    public AreaPhoneNumberPage( IBusinessObjectContainer container ) : this()
    {
      DataSourceContainer = container;
    }

    public override void LoadState()
    {
      this.HeaderVisible = true;

      BindCountrySelector( mSelectCountryControl, lblCountry );

      AddBoundControl( new BindingInfo( txtAreaCityName, false, true, lblAreaCode ));
      AddBoundControl( new BindingInfo( txtAreaCityNumber, false, true, lblAreaNumber ));
      AddBoundControl(new BindingInfo(this.comboBoxTimeZone, PhoneNumber.Properties.TimeZoneId));
      // The combo box lists every TimeZoneRegion value. The binding added on the line above ties
      // it to the TimeZoneId property.
      comboBoxTimeZone.DataSource = Enum.GetValues(typeof(jaltaRen.Lookup.TimeZoneRegion)).Cast<jaltaRen.Lookup.TimeZoneRegion>().ToList();

      DisabledForNonEntAdminInTenanting();
    }

    protected override void ActiveEntity_ValidationErrorNotify( object aSender, ValidationErrorEventArgs aArgs )
    {
      UpdateInformationBar( aArgs.Rule );
    }

    protected override void OnDataSourceChanged( object aSender, ContainerDataSourceChangedEventArgs aArgs )
    {
      base.OnDataSourceChanged( aSender, aArgs );

      // The base handler runs first. After that, only an AreaName change refreshes the header, and
      // "AreaName" is also the Tag given to the area name text box.
      if ( aArgs.ChangedPropertyName == "AreaName" )
      {
        updateHeader();
      }
    }

    protected override void updateHeader()
    {
      // The header is skipped while the page is closing or already disposed, because it reads
      // txtAreaCityName.Text.
      if ( ! IsClosing && !this.IsDisposed )
        base.updateHeader( false, txtAreaCityName.Text, txtAreaCityName.Text, Properties.Resources.AreaCityCode );
    }

    /// <summary>
    /// The designer wires this to the country selector's LaunchSelectionDialog event.
    /// </summary>
    private void OnLaunchCountrySelectionDialog( object aSender, EventArgs aE )
    {
      LaunchCountrySelectionDialog();
    }

  }
}
