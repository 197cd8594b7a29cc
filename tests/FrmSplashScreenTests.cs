/*
 * Tests for FrmSplashScreen that show it modally and act on it once it is on screen. Each test
 * goes through the ShowDialog helper, which runs an action from the Shown event and blocks until
 * the form closes. Values read inside that action are asserted only afterwards. Tests that use the
 * shared Default instance close it, so a later call to Default returns a new form.
 */
#region
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Calranex.Utility;
using Xunit;
#endregion

namespace SplashScreenNoCancel.Tests {
    public class FrmSplashScreenTests {
        #region "What a caller does"

        [Fact]
        public void ShowsBackgroundImageAndLoadingMessage() {
            // A form shown with ShowDialog is not disposed on close, so using releases it after
            // the dialog ends.
            using (var splash = new FrmSplashScreen()) {
                int imageWidth = 0;
                string message = null;
                ShowDialog(splash, () => {
                    imageWidth = splash.BackgroundImage.Width;
                    message = splash.SplashLabelText;
                    splash.Close();
                });
                // The width is read while the form is showing and checked only once ShowDialog has
                // returned.
                Assert.Equal(128, imageWidth);
                Assert.Equal("Loading Data...", message);
            }
        }

        [Fact]
        public void MessageChangesFromUiAndBackgroundThread() {
            using (var splash = new FrmSplashScreen()) {
                string fromUi = null, fromWorker = null;
                ShowDialog(splash, () => {
                    splash.SplashLabelText = "Reading settings...";
                    fromUi = splash.SplashLabelText;
                    // The worker thread sets and reads the text from off the UI thread.
                    new Thread(() => {
                        // Invoke returns only once the UI thread has set the text.
                        splash.SplashLabelText = "Reading data...";
                        fromWorker = splash.SplashLabelText;
                        // Close has to run on the UI thread, so the worker marshals it through
                        // Invoke.
                        splash.Invoke(new Action(splash.Close));
                    }).Start();
                });
                Assert.Equal("Reading settings...", fromUi);
                Assert.Equal("Reading data...", fromWorker);
            }
        }

        [Fact]
        public void CancelButtonEndsShowDialogWithCancel() {
            var splash = FrmSplashScreen.Default;
            bool cancelVisible = false;
            var result = ShowDialog(splash, () => {
                cancelVisible = splash.CancelButtonVisible;
                // Single throws unless the form has exactly one direct Button child.
                splash.Controls.OfType<Button>().Single().PerformClick();
            });
            Assert.True(cancelVisible);
            Assert.Equal(DialogResult.Cancel, result);
        }

        [Fact]
        public void DefaultIsMadeAfreshAfterItCloses() {
            var first = FrmSplashScreen.Default;
            // Passing Close as the action shuts the form as soon as it appears.
            ShowDialog(first, first.Close);
            Assert.NotSame(first, FrmSplashScreen.Default);
        }

        #endregion

        #region "Default instance"

        [Fact]
        public void NewInstanceNeitherBecomesDefaultNorShowsCancel() {
            var previous = FrmSplashScreen.Default;
            // Closing the previous Default lets the next Default call build a new form.
            ShowDialog(previous, previous.Close);
            using (var own = new FrmSplashScreen()) {
                bool cancelVisible = true;
                ShowDialog(own, () => {
                    cancelVisible = own.CancelButtonVisible;
                    own.Close();
                });
                Assert.False(cancelVisible);
                Assert.NotSame(own, FrmSplashScreen.Default);
            }
        }

        #endregion

        #region "Helpers"

        // Shows the splash as a caller does and runs pWhileShown once it is on screen; assertions
        // wait until ShowDialog has returned, outside the form's message loop.
        private static DialogResult ShowDialog(FrmSplashScreen pSplash, Action pWhileShown) {
            // The handler is added on every call, so each form should be passed here only once.
            pSplash.Shown += (pSender, pArgs) => pWhileShown();
            return pSplash.ShowDialog();
        }

        #endregion
    }
}
