/*
 * Edits a city exchange entry. LoadState binds a country selector, an area selector, and the city
 * name and exchange code text boxes, then calls DisabledForNonEntAdminInTenanting. A country
 * change resets the area selector. The header follows the city name and is refreshed on a CityName
 * change. Validation errors are shown in the information bar.
 */
using System;
using System.Data;
using System.Windows.Forms;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.ObjectModel.Base;
using jaltaRen.Configuration.BusinessObjects;

namespace YourSiteExplorer.Pages
{
  public partial class CityPhoneNumberPage : PhoneNumberPage
  {
    public CityPhoneNumberPage()
    {
      InitializeComponent();
    }

    public CityPhoneNumberPage( IBusinessObjectContainer container ) : this()
    {
      DataSourceContainer = container;
    }

    /// <summary>
    /// Only a change from the country selector resets the area selector, so an area picked under
    /// the earlier country is cleared. Changes from other controls do nothing here.
    /// </summary>
    public override void PhoneNumberControlChanged( object aSender, EventArgs aArgs )
    {
      if( aSender == mSelectCountryControl )
         mSelectAreaControl.ResetState();
    }
    public override void LoadState()
    {
      this.HeaderVisible = true;

      BindCountrySelector( mSelectCountryControl, lblCountry );
      BindAreaSelector(mSelectAreaControl, lblAreaCode);

      AddBoundControl( new BindingInfo( txtCityName, false, true, lblCityName ));
      AddBoundControl( new BindingInfo( txtCityExchangeCode, false, true, lblCityExchange ));

      DisabledForNonEntAdminInTenanting();
    }

    protected override void OnDataSourceChanged(object aSender, ContainerDataSourceChangedEventArgs aArgs)
    {
      base.OnDataSourceChanged( aSender, aArgs );

      // The base handler runs first. After that, only a CityName change refreshes the header, and
      // "CityName" is also the Tag on txtCityName.
      if( aArgs.ChangedPropertyName == "CityName" )
      {
         updateHeader();
      }
    }

    protected override void updateHeader()
    {
      base.updateHeader( false, txtCityName.Text, txtCityName.Text, Properties.Resources.CityExchangeHeader );
    }

    protected override void ActiveEntity_ValidationErrorNotify( object aSender, ValidationErrorEventArgs aArgs )
    {
      UpdateInformationBar( aArgs.Rule );
    }

    private void OnLaunchCountrySelectionDialog(object aSender, EventArgs aE)
    {
      LaunchCountrySelectionDialog();
    }

    /// <summary>
    /// The designer wires this to the area selector's LaunchSelectionDialog event.
    /// </summary>
    private void OnLaunchAreaSelectionDialog(object aSender, EventArgs aE)
    {
      LaunchAreaSelectionDialog();
    }

  }
}
