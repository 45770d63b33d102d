/*
 * Folder-name editor whose dialog description, start location and browse style are settable
 * properties. These are copied into the folder browser when the dialog is set up. ExpandConverter
 * fills them from the property's ChooseFolderAttribute.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace BaseCommonLibrary
{
        public class ChooseFolderEditor : FolderNameEditor
        {
                /// <summary>
                /// Defaults match ChooseFolderAttribute's parameterless constructor, so an editor
                /// without the attribute behaves like one with default settings.
                /// </summary>
                public ChooseFolderEditor()
                        : base()
                {
                        Description = "";
                        StartLocation = PublicFolderBrowserFolder.Desktop;
                        Style = PublicFolderBrowserStyles.BrowseForEverything;
                }

                protected override void InitializeDialog(System.Windows.Forms.Design.FolderNameEditor.FolderBrowser folderBrowser)
                {
                        folderBrowser.Description = Description;
                        // The public enums are cast by numeric value to the editor's nested enums,
                        // so their member values must match one to one.
                        folderBrowser.StartLocation = (FolderBrowserFolder)StartLocation;
                        folderBrowser.Style = (FolderBrowserStyles)Style;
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
        }//public class ChooseFolderEditor : FolderNameEditor
}//namespace BaseCommonLibrary
