/*
 * Makes sure the folder part of a backslash-separated file name exists, creating it if missing. It
 * returns true on success; if anything throws, it shows an error alert and returns false.
 */
using System;
using System.IO;

namespace RallaRex.Helpers
{
    public static class Helper_ApplicationPathFunctions
    {

        #region Public Methods
        public static bool FileNamePath_CheckAndCreateDirectoryIfDoesNotExist(string filename)
        {
            try
            {
                // Keeps everything before the last backslash, so C:\a\b\f.txt gives C:\a\b. A name
                // with no backslash makes Substring throw, which lands in the catch.
                string filenamePath = filename.Substring(0, filename.LastIndexOf('\\'));
                
                if (Directory.Exists(filenamePath) == false)
                {
                    Directory.CreateDirectory(filenamePath);
                }

                return true;
            }
            catch (Exception ex)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not create directory. Original error: " + ex.Message, "Error", PromptAlertWindowButtonEnum.OK);
                return false;
            }
        }

        #endregion // Public Methods

    }
}
