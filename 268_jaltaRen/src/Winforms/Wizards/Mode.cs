/*
 * Wizard modes: back up or restore, through a server or a local file.
 */
namespace jaltaRen.WinForms.Wizards
{
	public enum Mode
	{
		BackupToServer,
		BackupFromLocalFile,
		RestoreFromServer,
		RestoreFromLocalFile
	}
}
