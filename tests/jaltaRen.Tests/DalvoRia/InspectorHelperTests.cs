using DalvoRia;
using Xunit;

namespace jaltaRen.Tests.DalvoRia
{
    /// <summary>
    /// 249's InspectorHelper as the inspector pages build the PBX file address from the request address: the part
    /// before the site's folder, matched in any casing, or the site root when the folder is not in the address.
    /// </summary>
    public class InspectorHelperTests
    {
        [Fact]
        public void The_address_is_cut_before_the_site_folder_in_any_casing_or_at_the_site_root()
        {
            Assert.Equal("http://host/", InspectorHelper.GetPartialPageAddress("http://host/ZENVAFENWeb/webforms/inspector.aspx"));
            Assert.Equal("http://host/", InspectorHelper.GetPartialPageAddress("http://host/zenvafenweb/webforms/inspector.aspx"));
            Assert.Equal("http://host/ZENVAFENWeb/webforms/getpbxfile.aspx", InspectorHelper.GetURL("http://host/Other/webforms/inspector.aspx"));
        }
    }
}
