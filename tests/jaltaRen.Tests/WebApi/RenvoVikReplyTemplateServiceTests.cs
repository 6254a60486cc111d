using System;
using System.Linq;
using System.Threading.Tasks;
using Elderix.RenvoVik.Models;
using Elderix.RenvoVik.Services;
using Elderix.Routing.Common.Elasticsearch;
using Xunit;

namespace jaltaRen.Tests.WebApi
{
    /// <summary>
    /// The global reply template folders that the Web SDK builds from the aggregated template tags (levels split by "|").
    /// </summary>
    public class RenvoVikReplyTemplateServiceTests
    {
        [Fact]
        public async Task A_folder_deeper_than_another_tag_still_lists_its_subfolders()
        {
            // No search index runs here, so the folder holds no templates, only the subfolders of the tags.
            var service = new ReplyTemplateService(null, null, null, new NullSearch());
            var tags = new[]
            {
                new AggregationResultModel { Key = "Sales|Europe|France" },
                new AggregationResultModel { Key = "Sales|Europe|France|Paris" },
                new AggregationResultModel { Key = "Support|Billing" }
            };

            var folder = await service.GetGlobalReplyTemplateFolderAsync(Guid.NewGuid().ToString(), ReplyTemplateMediaType.Email,
                tags, 3, "Sales|Europe|France", null);

            Assert.NotNull(folder);
            Assert.Equal(new[] { "Paris" }, folder.Children.Select(c => c.Label).ToArray());
        }
    }
}
