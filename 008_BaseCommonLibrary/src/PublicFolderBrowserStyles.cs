using System;

namespace BaseCommonLibrary
{
	/// <summary>
	/// Flags can be combined; their values match the ones the shell folder-browse dialog uses, so
	/// they must not be renumbered.
	/// </summary>
	[Serializable]
	[Flags]
	public enum PublicFolderBrowserStyles
	{
	  // Summary:
	  //     Only return file system directories. If the user selects folders that
	  //     are not part of the file system, the OK button is grayed.
	  RestrictToFilesystem = 0x0001,
	  //
	  // Summary:
	  //     Only return computers. If the user selects anything other than a computer,
	  //     the OK button is grayed.
	  RestrictToDomain = 0x0002,
	  //
	  // Summary:
	  //     Only allow the selection of subfolders.
	  RestrictToSubfolders = 0x0008,
	  //
	  // Summary:
	  //     Include an edit control in the browse dialog box.
	  ShowTextBox = 0x0010,
	  //
	  // Summary:
	  //     Include the Browse For Computers option in the browse dialog box.
	  BrowseForComputer = 0x1000,
	  //
	  // Summary:
	  //     Include the Browse For Printers option in the browse dialog box.
	  BrowseForPrinter = 0x2000,
	  //
	  // Summary:
	  //     The browse dialog box will display files as well as folders.
	  BrowseForEverything = 0x4000,
	}
}
