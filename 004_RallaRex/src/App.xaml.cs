/*
 * Registers an assembly resolver before startup, so dependencies not found on disk can be loaded
 * from resources embedded in the executable. The application starts by creating the main window in
 * code. Any unhandled dispatcher exception is turned into an alert popup instead of ending the
 * process.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using RallaRex.Repository;

namespace RallaRex
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        public App()
        {
            AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;
        }

        private static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            // Every resolve request also sets the culture of the thread that raised it to en-AU,
            // which changes number and date formatting on that thread.
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-AU");

            Assembly executingAssembly = Assembly.GetExecutingAssembly();
            // Keeps only the simple name from the full display name, so "Foo, Version=..." looks
            // for a resource named exactly "Foo.dll".
            var assemblyName = new AssemblyName(args.Name).Name + ".dll";

            Console.Write("Assembly Resource: " + assemblyName);
            using (var stream = executingAssembly.GetManifestResourceStream(assemblyName))
            {
                if (stream != null)
                {
                    Console.WriteLine(" loaded.");
                    var assemblyData = new Byte[stream.Length];
                    stream.Read(assemblyData, 0, assemblyData.Length);
                    // The whole resource is copied into a byte array and the assembly is loaded
                    // from memory.
                    return Assembly.Load(assemblyData);
                }
                Console.WriteLine(" cannot be loaded.");
                // Returning null lets the runtime go on with its normal load failure.
                return null;
            }
        }

        private void App_Startup(object sender, StartupEventArgs e)
        {
            // MainWindow builds its layout in code, so there is no MainWindow.xaml to start from.
            new MainWindow().Show();
        }

        private void App_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            MainWindowHelper.Helper_Popup_ShowAlertMessage("Unfortunately the application has reached an unknown state. Please restart the application again.\n\nError:" + e.Exception.Message.ToString(), "Application Error", PromptAlertWindowButtonEnum.Close);
            // Marking the exception handled keeps the application running after the alert.
            e.Handled = true;
        }
    }
}
