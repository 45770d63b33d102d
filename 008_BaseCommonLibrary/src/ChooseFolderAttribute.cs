/*
 * Property attribute holding the description, start folder and browse style for a folder-picking
 * editor. ExpandConverter copies these values onto the property's ChooseFolderEditor. The
 * parameterless form uses an empty description, the desktop and browsing for everything.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms.Design;

namespace BaseCommonLibrary
{
	[AttributeUsage(AttributeTargets.Property)]
	public class ChooseFolderAttribute : Attribute
	{
		public ChooseFolderAttribute() : this("", PublicFolderBrowserFolder.Desktop, PublicFolderBrowserStyles.BrowseForEverything) { }
		public ChooseFolderAttribute(string description, PublicFolderBrowserFolder startLocation, PublicFolderBrowserStyles style)
		{
			Description = description;
			StartLocation = startLocation;
			Style = style;
		}


		public string Description
		{
			get;
			set;
		}

		public PublicFolderBrowserFolder StartLocation
		{
			get;
			set;
		}

		public PublicFolderBrowserStyles Style
		{
			get;
			set;
		}
	}//public class ChooseFolderAttribute : Attribute
}//namespace BaseCommonLibrary
