using Mi.GridComponent;
using Xunit;

namespace jaltaRen.Tests.Mi
{
    // 262's paging grid hands its owner's clean-up the grid still intact: CleanUp runs when the
    // grid is disposed, before the grid itself is torn down.
    public class PowerGridControlTests
    {
        [Fact]
        public void DisposeRunsTheOwnersCleanUpWhileTheGridStillStands()
        {
            var grid = new PowerGridControl();
            bool disposedAtCleanUp = true;
            grid.CleanUp = () => disposedAtCleanUp = grid.IsDisposed;

            grid.Dispose();

            Assert.False(disposedAtCleanUp);
            Assert.True(grid.IsDisposed);
        }
    }
}
