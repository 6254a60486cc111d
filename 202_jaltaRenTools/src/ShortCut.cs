/*
 * Builds a Windows shortcut (.lnk) file through the WScript.Shell COM object, using late binding.
 * Callers set the properties first, then call CreateShortcut, which writes the link at
 * DirectoryPath joined with LinkName.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Runtime.CompilerServices;

namespace jaltaRen.Tools
{
	public class ShortCut
	{
		string _sDirectoryPath;
		string _slnkName;
		string _sTargetpath;
		string _sLinkDescription;
		string _sLinkArguments;
		bool _bOverWriteExisting;

		public bool OverWriteExisting
		{
			get { return _bOverWriteExisting; }
			set { _bOverWriteExisting = value; }
		}

		public string DirectoryPath
		{
			get
			{
				return _sDirectoryPath;
			}
			set
			{
				_sDirectoryPath = value;
			}
		}

		public string LinkName
		{
			get { return _slnkName; }
			// The setter appends ".lnk", so assigning "App" stores "App.lnk". Reading the value
			// and assigning it back gives "App.lnk.lnk".
			set { _slnkName = value + ".lnk"; }
		}

		public string TargetPath
		{
			get { return _sTargetpath; }
			set { _sTargetpath = value; }
		}

		public string Description
		{
			get { return _sLinkDescription; }
			set { _sLinkDescription = value; }
		}

		public string Arguments
		{
			get { return _sLinkArguments; }
			set { _sLinkArguments = value; }
		}

		public void CreateShortcut()
		{
			//check to see if we need to delete the link first, if it already exists
			if (_bOverWriteExisting)
			{
				// Any failure to delete is swallowed, so an existing link that cannot be removed
				// is left for Save to meet.
				try
				{
					System.IO.File.Delete(GetFileName());
				}
				catch (Exception)
				{
				}
			}
			var loWshShell = default(object);
			loWshShell = RuntimeHelpers.GetObjectValue(Interaction.CreateObject("WScript.Shell", ""));
			var loLink = default(object);
			loLink = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(loWshShell, null, "CreateShortCut", new object[] {GetFileName()}, null, null, null));
			NewLateBinding.LateSet(loLink, null, "TargetPath", new object[] {TargetPath}, null, null);
			NewLateBinding.LateSet(loLink, null, "Description", new object[] {Description}, null, null);
			// The working directory is set to the folder holding the link, not the target's
			// folder.
			NewLateBinding.LateSet(loLink, null, "WorkingDirectory", new object[] {DirectoryPath}, null, null);
			NewLateBinding.LateSet(loLink, null, "Arguments", new object[] {Arguments}, null, null);
			NewLateBinding.LateCall(loLink, null, "Save", new object[] {}, null, null, null, true);
			loLink = null;
		}

		private string GetFileName()
		{
			// The path is joined with a single backslash, so "C:\Links" and "App.lnk" give
			// "C:\Links\App.lnk".
			return DirectoryPath + "\\" + LinkName;
		}
	}
}
