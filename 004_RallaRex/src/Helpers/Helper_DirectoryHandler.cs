/*
 * Resets the app's roaming storage. Each method deletes one folder tree if it exists and then
 * calls Helper_ApplicationPathHandler.Helper_CreateDirectories to rebuild the folder layout. It
 * returns whether the delete finished without an exception.
 */
using System;
using System.IO;

namespace RallaRex.Helpers
{
    public static class Helper_DirectoryHandler 
    {
        public static bool Helper_DirectoryHandler_ResetAppRoamingDirectory()
        {
            bool succeeded = true;
            // A missing folder is not an error: the delete is skipped, and the method still
            // returns true after recreating the directories.
            if (Directory.Exists(Helper_ApplicationPathHandler.GET_Path_AppRoamingFolderName()))
            {
                try
                {
                    //Remove everything
                    Directory.Delete(Helper_ApplicationPathHandler.GET_Path_AppRoamingFolderName(), recursive: true);
                }
                catch (Exception ex)
                {
                    // A failed delete, for example one caused by a file held open elsewhere, is
                    // reported in a popup instead of being thrown, and the tree may be left partly
                    // deleted.
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("There is an issue with deleting the app roaming directory. Issue is:" + ex.Message.ToString(), "Delete App Roaming Directory", PromptAlertWindowButtonEnum.Confirm);
                    succeeded = false;
                }
            }
            //Re-create folder structure.
            Helper_ApplicationPathHandler.Helper_CreateDirectories();
            // The result reflects only the delete; re-creation runs even after a failure, and its
            // outcome is not reported here.
            return succeeded;
        }

        public static bool Helper_DirectoryHandler_EmptySchedulerFolder()
        {
            bool succeeded = true;
            if (Directory.Exists(Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerFolderName()))
            {
                try
                {
                    //Remove everything
                    Directory.Delete(Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerFolderName(), recursive: true);
                }
                catch (Exception ex)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("There is an issue with deleting the scheduler folder.\nIssue is: " + ex.Message.ToString(), "Default configuration", PromptAlertWindowButtonEnum.Confirm);
                    succeeded = false;
                }
            }
            //Re-create folder structure.
            Helper_ApplicationPathHandler.Helper_CreateDirectories();
            return succeeded;
        }
    }
}
