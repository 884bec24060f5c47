/*
 * Replaces the main window's wall panel and pager metadata repositories with new
 * MetadataRepository instances. Each is seeded with sixteen default-constructed
 * MetaData_AccessoryX entries in its AccessoryX list. The repositories are reached through
 * Application.Current.MainWindow cast to MainWindow, so the calls must run on the WPF UI thread
 * after the main window has been assigned. A null main window gives a NullReferenceException, and
 * a main window of another type gives an InvalidCastException.
 */
using System.Net.Http;
using System.Windows;
using System.Windows.Threading;
using static RallaRex.Repository.RepoConfig;

namespace RallaRex.Helpers
{
    /// <summary>
    /// Static holder with no fields of its own; the repositories it builds are stored on and owned
    /// by the main window, so every caller reading those properties sees the same instances.
    /// </summary>
    static class Helper_AccessoryMetadataHandler
    {
        public static void Helper_InitialiseMetadataRepository()
        {

        }

        /// <summary>
        /// Each repository is assigned before its Add calls because every Add reads the property
        /// again; in the other order the entries would go into whatever repository was there
        /// before. Assigning new objects rather than clearing means entries added earlier are
        /// dropped with the old repositories instead of piling up, so calling this twice does not
        /// double the lists. Code still holding a reference to an old repository keeps its old
        /// contents.
        /// </summary>
        public static void Helper_DefaultMetadataRepository()
        {
            ((MainWindow)Application.Current.MainWindow).WallpanelsMetadataRepo = new MetadataRepository();
            ((MainWindow)Application.Current.MainWindow).WallpanelsMetadataRepo.AccessoryX.Add(new MetaData_AccessoryX());
            ((MainWindow)Application.Current.MainWindow).WallpanelsMetadataRepo.AccessoryX.Add(new MetaData_AccessoryX());
            ((MainWindow)Application.Current.MainWindow).WallpanelsMetadataRepo.AccessoryX.Add(new MetaData_AccessoryX());
            ((MainWindow)Application.Current.MainWindow).WallpanelsMetadataRepo.AccessoryX.Add(new MetaData_AccessoryX());
            ((MainWindow)Application.Current.MainWindow).WallpanelsMetadataRepo.AccessoryX.Add(new MetaData_AccessoryX());
            ((MainWindow)Application.Current.MainWindow).WallpanelsMetadataRepo.AccessoryX.Add(new MetaData_AccessoryX());
            ((MainWindow)Application.Current.MainWindow).WallpanelsMetadataRepo.AccessoryX.Add(new MetaData_AccessoryX());
            ((MainWindow)Application.Current.MainWindow).WallpanelsMetadataRepo.AccessoryX.Add(new MetaData_AccessoryX());
            ((MainWindow)Application.Current.MainWindow).WallpanelsMetadataRepo.AccessoryX.Add(new MetaData_AccessoryX());
            ((MainWindow)Application.Current.MainWindow).WallpanelsMetadataRepo.AccessoryX.Add(new MetaData_AccessoryX());
            ((MainWindow)Application.Current.MainWindow).WallpanelsMetadataRepo.AccessoryX.Add(new MetaData_AccessoryX());
            ((MainWindow)Application.Current.MainWindow).WallpanelsMetadataRepo.AccessoryX.Add(new MetaData_AccessoryX());
            ((MainWindow)Application.Current.MainWindow).WallpanelsMetadataRepo.AccessoryX.Add(new MetaData_AccessoryX());
            ((MainWindow)Application.Current.MainWindow).WallpanelsMetadataRepo.AccessoryX.Add(new MetaData_AccessoryX());
            ((MainWindow)Application.Current.MainWindow).WallpanelsMetadataRepo.AccessoryX.Add(new MetaData_AccessoryX());
            ((MainWindow)Application.Current.MainWindow).WallpanelsMetadataRepo.AccessoryX.Add(new MetaData_AccessoryX());

            ((MainWindow)Application.Current.MainWindow).PagersMetadataRepo = new MetadataRepository();
            ((MainWindow)Application.Current.MainWindow).PagersMetadataRepo.AccessoryX.Add(new MetaData_AccessoryX());
            ((MainWindow)Application.Current.MainWindow).PagersMetadataRepo.AccessoryX.Add(new MetaData_AccessoryX());
            ((MainWindow)Application.Current.MainWindow).PagersMetadataRepo.AccessoryX.Add(new MetaData_AccessoryX());
            ((MainWindow)Application.Current.MainWindow).PagersMetadataRepo.AccessoryX.Add(new MetaData_AccessoryX());
            ((MainWindow)Application.Current.MainWindow).PagersMetadataRepo.AccessoryX.Add(new MetaData_AccessoryX());
            ((MainWindow)Application.Current.MainWindow).PagersMetadataRepo.AccessoryX.Add(new MetaData_AccessoryX());
            ((MainWindow)Application.Current.MainWindow).PagersMetadataRepo.AccessoryX.Add(new MetaData_AccessoryX());
            ((MainWindow)Application.Current.MainWindow).PagersMetadataRepo.AccessoryX.Add(new MetaData_AccessoryX());
            ((MainWindow)Application.Current.MainWindow).PagersMetadataRepo.AccessoryX.Add(new MetaData_AccessoryX());
            ((MainWindow)Application.Current.MainWindow).PagersMetadataRepo.AccessoryX.Add(new MetaData_AccessoryX());
            ((MainWindow)Application.Current.MainWindow).PagersMetadataRepo.AccessoryX.Add(new MetaData_AccessoryX());
            ((MainWindow)Application.Current.MainWindow).PagersMetadataRepo.AccessoryX.Add(new MetaData_AccessoryX());
            ((MainWindow)Application.Current.MainWindow).PagersMetadataRepo.AccessoryX.Add(new MetaData_AccessoryX());
            ((MainWindow)Application.Current.MainWindow).PagersMetadataRepo.AccessoryX.Add(new MetaData_AccessoryX());
            ((MainWindow)Application.Current.MainWindow).PagersMetadataRepo.AccessoryX.Add(new MetaData_AccessoryX());
            ((MainWindow)Application.Current.MainWindow).PagersMetadataRepo.AccessoryX.Add(new MetaData_AccessoryX());
        }
    }
}
