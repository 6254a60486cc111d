/*
 * Groups the management API base URL with the output descriptions that the list operations put in
 * their info blocks. EntryOutputs holds the fields shared by every entry and is the prefix of each
 * of the four other output strings, which then add fields for their own resource. Subclasses build
 * request URLs by appending a resource path to ManagementBaseUrl and passing the result to the
 * inherited F, which parses the items path for non-reporting services and outputs each field of
 * every item.
 */
namespace dao160V
{
  class ManagementOperation : AnalyticsJsonOperation
  {
    /// <summary>
    /// The URL ends with '/', so subclasses append paths with no leading slash, such as 'accounts'
    /// or 'segments'.
    /// </summary>
    public static string ManagementBaseUrl = "https://www.googleapis.com/analytics/v3/management/";
    /// <summary>
    /// This prefix is shared by AccountOutputs, ProfileOutputs, SegmentOutputs and
    /// WebPropertyOutputs, so changing it alters all four.
    /// </summary>
    public static string EntryOutputs = "<output name=id                    desc='The id for the entry.' />" +
                             "<output name=kind                  desc='The resource type of entry.' />" +
                             "<output name=selflink              desc='The link for the entry.' />" +
                             "<output name=created                desc='Time the entry was created.' />" +
                             "<output name=updated                desc='Time the entry was last modified.' />";

    /// <summary>
    /// In fr, a response field whose key has '_'-separated children is written under the part
    /// before the first '_'. Its leaf values are joined with commas by AppendNestedValues.
    /// </summary>
    public static string AccountOutputs = EntryOutputs + "<output name=name                            desc='The name of this account.' />" +
      "<output name=permissions_effective          desc='All the permissions that the user has for this account. These include any implied permissions.' />";


    /// <summary>
    /// fr fills childlink and parentlink from the href sub-value of those elements, while the other
    /// outputs take the comma-joined values of the matching response field.
    /// </summary>
    public static string ProfileOutputs = EntryOutputs + "<output name=accountid                      desc='Account ID to which this view (profile) belongs.' />" +
        "<output name=webpropertyid                  desc='Web property ID of the form UA-XXXXX-YY to which this view (profile) belongs.' />" +
        "<output name=internalwebpropertyid          desc='Internal ID for the web property to which this view (profile) belongs.' />" +
        "<output name=name                            desc='Name of this view (profile).' />" +
        "<output name=currency                        desc='The currency type associated with this view (profile).' />" +
        "<output name=timezone                        desc='Time zone for which this view (profile) has been configured.' />" +
        "<output name=websiteurl                      desc='Website URL for this view (profile).' />" +
        "<output name=defaultpage                    desc='Default page for this view (profile).' />" +
        "<output name=excludequeryparameters          desc='The query parameters that are excluded from this view (profile).' />" +
        "<output name=sitesearchqueryparameters      desc='The site search query parameters for this view (profile).' />" +
        "<output name=sitesearchcategoryparameters   desc='Site search category parameters for this view (profile).' />" +
        "<output name=type                            desc='View (Profile) type.' />" +
        "<output name=permissions_effective          desc='All the permissions that the user has for this profile. These include any implied permissions.' />"+
        "<output name=ecommercetracking              desc='Indicates whether ecommerce tracking is enabled for this view (profile).' />"+
        "<output name=childlink                      desc='The child link for the entry. Points to the list of web properties for the entry' />"+
        "<output name=parentlink                      desc='Parent link for this view (profile). Points to the web property to which this view (profile) belongs.' />";


    /// <summary>
    /// segmentid and definition follow the shared entry fields in this string.
    /// </summary>
    public static string SegmentOutputs = EntryOutputs + "<output name=segmentid                      desc='Segment ID. Can be used with the segment parameter in Data Feed.' />" +
    "<output name=definition                      desc='Segment definition.' />"+
    "<output name=type                           desc='All the permissions that the user has for this account. These include any implied permissions.' />";

    /// <summary>
    /// As in ProfileOutputs, fr writes href values to childlink and parentlink.
    /// </summary>
    public static string WebPropertyOutputs = EntryOutputs + "<output name=accountid                      desc='Account ID to which this web property belongs.' />" +
    "<output name=defaultprofileid                desc='Default view (profile) ID.' />"+
    "<output name=industryvertical                desc='' />" +
    "<output name=internalwebpropertyid          desc='Internal ID for the web property to which this view (profile) belongs.' />" +
    "<output name=level                          desc='Level for this web property.' />" +
    "<output name=name                            desc='Name of this web property .' />"+
    "<output name=childlink                      desc='The child link for the entry. Points to the list of web properties for the entry' />"+
    "<output name=parentlink                      desc='Parent link for this web property. Points to the web property to which this web property belongs.' />"+
    "<output name=permissions_effective          desc='All the permissions that the user has for this account. These include any implied permissions.' />" +
    "<output name=profilecount                    desc='View (Profile) count for this web property.' />" +
         "<output name=websiteurl                      desc='Website URL for this web property.' />";
  }
}
