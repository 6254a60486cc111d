using System.Collections.Generic;
using Mi.GridComponent;
using Xunit;

namespace jaltaRen.Tests.Mi
{
    // 262's note editor steps through a case's notes: the previous button is enabled past the
    // first note and the next button before the last, since pressing them at either end throws.
    // An edit marks the notes unsaved and tells the bound window so.
    public class EditNotesViewModelTests
    {
        [Fact]
        public void ButtonsFollowTheSelectedNoteAndAnEditRaisesSavePending()
        {
            var vm = new EditNotesViewModel();
            foreach (var id in new[] { "n1", "n2", "n3" })
                vm.Notes.Add(new NoteModel { Id = id });

            vm.CurrentNote = vm.Notes[0];
            Assert.False(vm.IsPreviousNoteButtonEnabled);
            Assert.True(vm.IsNextNoteButtonEnabled);
            vm.CurrentNote = vm.Notes[2];
            Assert.True(vm.IsPreviousNoteButtonEnabled);
            Assert.False(vm.IsNextNoteButtonEnabled);

            var raised = new List<string>();
            vm.PropertyChanged += (s, e) => raised.Add(e.PropertyName);
            vm.NoteChanged.Execute(null);
            Assert.True(vm.SavePending);
            Assert.Contains("SavePending", raised);
        }
    }
}
