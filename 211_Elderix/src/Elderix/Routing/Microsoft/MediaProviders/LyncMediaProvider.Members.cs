// Written for this build (not in the tree): the member of the Lync media provider that its pieces
// call and none holds.
using System.Threading.Tasks;

namespace Elderix.Routing.Microsoft.MediaProviders
{
    public partial class LyncMediaProvider
    {
        /// <summary>Starts (or reloads) the music engine of every Lync front end with its queues.</summary>
        private async Task LoadMusicEngines()
        {
            foreach (var fms in GetLyncMediaServers())
            {
                await ResetMusicEngine(fms);
            }
        }
    }
}
