using System;

namespace BaseCommonLibrary
{
	/// <summary>
	/// Start folders of the folder-browse dialog; the values match FolderNameEditor.FolderBrowserFolder,
	/// to which ChooseFolderEditor casts them.
	/// </summary>
	[Serializable]
	public enum PublicFolderBrowserFolder
	{
		Desktop = 0x0000,
		Favorites = 0x0006,
		MyComputer = 0x0011,
		MyDocuments = 0x0005,
		MyPictures = 0x0027,
		NetAndDialUpConnections = 0x0031,
		NetworkNeighborhood = 0x0012,
		Printers = 0x0004,
		Recent = 0x0008,
		SendTo = 0x0009,
		StartMenu = 0x000b,
		Templates = 0x0015
	}
}//namespace BaseCommonLibrary
