using System;
using System.Windows;
using System.IO;
using System.Windows.Interop;
using System.Diagnostics;
using System.Reflection;
using System.Globalization;
using System.Windows.Markup;
using System.Windows.Media.Effects;
using System.Windows.Threading;
using UHomeSecurityLibrary;

namespace TelleDex
{
    public partial class App : Application
    {
        public App()
        {
            // A true result from Start ends the app here, before the language metadata below is
            // set.
            if (SecurityHandler.Current.Start())
            {
                Shutdown();
                return;
            }
            // WPF otherwise formats bound dates and numbers as en-US. This override affects every
            // element, so it must run before any element exists and only once per process.
            FrameworkElement.LanguageProperty.OverrideMetadata(
               typeof(FrameworkElement),
               new FrameworkPropertyMetadata(XmlLanguage.GetLanguage(CultureInfo.CurrentCulture.IetfLanguageTag)));
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            this.VerifyPermissions();

            // Picks the first page by host: browser-hosted runs get the home page, desktop runs
            // get the main window.
            if (IsRunningInXBAP)
            {
                this.StartupUri = new Uri("Shell/HomePage.xaml", UriKind.Relative);
            }
            else
            {
                this.StartupUri = new Uri("Shell/MainWindow.xaml", UriKind.Relative);
            }

            base.OnStartup(e);
        }

        private void VerifyPermissions()
        {
            // If the app is running in partial trust, a SecurityException will be thrown
            // by the following method call.
            if (!IsRunningInXBAP) return;
            try
            {
                new DropShadowBitmapEffect();
                // Reached only when the effect could be created, meaning the browser-hosted app is
                // running with more than partial trust.
                Trace.Fail("When creating a production build, be sure to adjust the project's permissions level to 'Internet'.");
            }
            catch
            {
                // We expect this error
            }
        }

        /// <summary>
        /// Shows an exception of the screen thread and lets the program go on.
        /// </summary>
        private void App_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            HandleException(e.Exception);
            e.Handled = true;
        }

        public static void HandleException(Exception ex)
        {
            if (ex == null)
            {
                // A null exception shows no dialog.
                return;
            }

            string message = TelleDex.Properties.Resources.GeneralExceptionPrompt + Environment.NewLine + Environment.NewLine;

            // these are likely to be wrapper exceptions we can skip over:
            // and get the actual exception
            while ((ex is TargetInvocationException || ex is XamlParseException) && ex.InnerException != null)
            {
                ex = ex.InnerException;
            }
            // Only the innermost unwrapped message is shown; the exception type and stack are not
            // shown.
            message += ex.Message;

            MessageBox.Show(
                message,
                TelleDex.Properties.Resources.GeneralExceptionTitle,
                MessageBoxButton.OK,
                MessageBoxImage.Error);
        }

        public static bool IsRunningInXBAP
        {
            get
            {
                return BrowserInteropHelper.IsBrowserHosted;
            }
        }

        public static Stream GetResourceStream(string resourcePath)
        {
            var resourceUri = new Uri(resourcePath, UriKind.Relative);
            return System.Windows.Application.GetResourceStream(resourceUri).Stream;
        }
    }
}
