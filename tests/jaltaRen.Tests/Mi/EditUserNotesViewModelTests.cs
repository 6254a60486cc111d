using Mi.GridComponent;
using Xunit;

namespace jaltaRen.Tests.Mi
{
    // 262's user note editor enables previous past the first note and next before the last.
    public class EditUserNotesViewModelTests
    {
        [Fact]
        public void ButtonsFollowTheSelectedNote()
        {
            var vm = new EditUserNotesViewModel();
            vm.UserNotes.Add(new UserNoteModel { Id = "u1" });
            vm.UserNotes.Add(new UserNoteModel { Id = "u2" });

            vm.CurrentUserNote = vm.UserNotes[0];
            Assert.False(vm.IsPreviousUserNoteButtonEnabled);
            Assert.True(vm.IsNextUserNoteButtonEnabled);
            vm.CurrentUserNote = vm.UserNotes[1];
            Assert.True(vm.IsPreviousUserNoteButtonEnabled);
            Assert.False(vm.IsNextUserNoteButtonEnabled);
        }
    }
}
