/*
 * Checks that an exception in work queued on the dispatcher becomes exactly one browser script
 * error with an escaped message, and that the page keeps working afterwards.
 */
using System;
using System.IO;
using System.Windows;
using Xunit;

namespace BingMapBezierTest.Tests
{
    public class ErrorReportTests
    {
        [Fact]
        public void ErrorInQueuedWorkIsReportedToThePageAndTheApplicationGoesOn()
        {
            var host = new PluginHost(new App());
            host.Start();
            var page = (MainPage)Application.Current.RootVisual;
            TextWriter standardError = Console.Error;
            var error = new StringWriter();
            // The stub window writes each script it is given to standard error, so capturing that
            // stream captures what the page would run.
            Console.SetError(error);
            try
            {
                Deployment.Current.Dispatcher.BeginInvoke(() => throw new InvalidOperationException("say \"stop\" at C:\\bus\r\nnow"));
                // This returns only if the application's handler marks the error Handled;
                // otherwise the host rethrows it here.
                host.RunDispatcher();
            }
            finally
            {
                Console.SetError(standardError);
            }

            string script = error.ToString();
            // The double quotes become single quotes, the backslash is doubled, and CR LF becomes
            // the two characters backslash and n.
            Assert.StartsWith("throw new Error(\"Unhandled Error in Silverlight Application say 'stop' at C:\\\\bus\\nnow", script);
            // Splitting gives one more piece than there are matches, so this asserts exactly one
            // script.
            Assert.Equal(1, script.Split("throw new Error(").Length - 1);
            page.chkBezier.IsChecked = false;
            Assert.Equal(Visibility.Collapsed, page.mbDurakGidis.Visibility);
        }
    }
}
