using System;
using System.Drawing;
using System.Windows.Forms;

using System.Security.Permissions;
using Microsoft.Win32.SafeHandles;
using System.Runtime.InteropServices.ComTypes;



namespace TestOpenFileDialogEx
{
#region Interfaces, and Associated Enums and Structs


        /// <summary>
        /// Values are explicit and consecutive from 0x7028 to 0x702f, so member order has no effect
        /// on them.
        /// </summary>
        public enum FolderViewMode
        {
            Default	= 0x7028,
            Icon	= 0x7029,
            SmallIcon	= 0x702a,
            List	= 0x702b,
            Details	= 0x702c,
            Thumbnails	= 0x702d,
            Title	= 0x702e,
            Thumbstrip	= 0x702f,
        }

        /// <summary>
        /// Each value equals a FolderViewMode member (Tiles equals Title, 0x702e), so a cast
        /// between the two enums keeps the number.
        /// </summary>
        public enum DefaultViewType
        {
            Icons = 0x7029,
            List = 0x702b,
            Details = 0x702c,
            Thumbnails = 0x702d,
            Tiles = 0x702e,
        }

        public enum ChildFromPointFlags
        {
            /// <summary>
            /// Bit flags to combine with bitwise OR; for example, CWP_SKIPINVISIBLE |
            /// CWP_SKIPDISABLED = 0x0003. CWP_ALL (0) skips nothing.
            /// </summary>
            CWP_ALL                 = 0x0000,
            CWP_SKIPINVISIBLE       = 0x0001,
            CWP_SKIPDISABLED        = 0x0002,
            CWP_SKIPTRANSPARENT     = 0x0004,
        }

        public enum DialogChangeProperties
        {
            /// <summary>
            /// 0x0400 + 100 = 0x0464 (1124). Later members count up by one implicitly, making
            /// CDM_SETDEFEXT 1130; inserting a member shifts every later number.
            /// </summary>
            CDM_FIRST = 0x0400 + 100,
            /// <summary>To return the selected file name to the dialog box. Can only be sent from within an event handler or a hook procedure.</summary>
            CDM_GETSPEC = CDM_FIRST,
            /// <summary>To return the folder path of the currently opened file. This full path (including the file name) should be returned in an array of type char.</summary>
            CDM_GETFILEPATH,
            /// <summary>To return the folder path of the currently displayed folder (or the current folder). This full path (not including the file name) should be returned in an array of type char.</summary>
            CDM_GETFOLDERPATH,
            /// <summary>To retrieve the item identifier list of the currently displayed folder (or the current folder). The item identifier list should be stored in an array of type LPVOID.</summary>
            CDM_GETFOLDERIDLIST,
            /// <summary>To set the text of a push button. Can be sent at any time to a valid dialog box.</summary>
            CDM_SETCONTROLTEXT,
            /// <summary>To hide a control.</summary>
            CDM_HIDECONTROL,
            /// <summary>Sets the default extension to use when extension is not specified.</summary>
            CDM_SETDEFEXT,
        }

        /// <summary>
        /// Backed by long so values above int.MaxValue fit. CDN_FIRST is 4294967295 - 600 =
        /// 4294966695, the unsigned reading of -601, so a code held as a signed int must go through
        /// uint before comparing.
        /// </summary>
        public enum DialogChangeStatus : long
        {
            /// <summary>First notification value used when determining the range of custom notification messages.</summary>
            CDN_FIRST = uint.MaxValue - 600,

            /// <summary>Sent when the dialog box is first created. This notification is always sent.</summary>
            CDN_INITDONE = CDN_FIRST,

            /// <summary>Sent when the selection in the list view control has changed. This notification is always sent.</summary>
            CDN_SELCHANGE = CDN_FIRST - 1,

            /// <summary>Sent when the folder (the view) changes. This notification is always sent.</summary>
            CDN_FOLDERCHANGE = CDN_FIRST - 2,

            /// <summary>Sent when a sharing violation occurs. This notification is always sent.</summary>
            CDN_SHAREVIOLATION = CDN_FIRST - 3,

            /// <summary>Sent when a help button has been clicked. This notification is sent only if the button is present.</summary>
            CDN_HELP = CDN_FIRST - 4,

            /// <summary>Sent when the user attempts to change the file's name, path, or extension by clicking the Open or Save button. This notification is sent only if the callback procedure returns FALSE to both CDN_FOLDERCHANGE and CDN_SELCHANGE.</summary>
            CDN_FILEOK = CDN_FIRST - 5,

            /// <summary>Sent when the user indicates a change in file type by having chosen an entry in the Type list box. This notification is always sent.</summary>
            CDN_TYPECHANGE = CDN_FIRST - 6,
        }


        public enum LB
        {
            LB_SETCARETINDEX = 414,
        }


        #endregion
}
