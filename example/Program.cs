#region
using System;
using System.Threading;
using System.Windows.Forms;
using Calranex.Utility;
#endregion

namespace SplashExample {
    // Shows the splash while a background thread works through the loading steps named on the
    // command line, as a program that uses the library would.
    internal static class Program {
        #region "Constants"

        private const int StepMilliseconds = 1000;

        #endregion

        [STAThread]
        private static void Main(string[] pSteps) {
            var splash = FrmSplashScreen.Default;
            var closed = new ManualResetEvent(false);
            splash.FormClosed += (pSender, pArgs) => closed.Set();
            splash.Shown += (pSender, pArgs) => new Thread(() => Load(splash, pSteps, closed)) { IsBackground = true }.Start();
            Console.WriteLine(splash.ShowDialog());
        }

        private static void Load(FrmSplashScreen pSplash, string[] pSteps, WaitHandle pClosed) {
            foreach (var step in pSteps) {
                pSplash.SplashLabelText = step;
                Console.WriteLine(pSplash.SplashLabelText);
                // Waiting on the close signal stops the work as soon as the user cancels.
                if (pClosed.WaitOne(StepMilliseconds))
                    return;
            }
            pSplash.Invoke(new Action(() => pSplash.DialogResult = DialogResult.OK));
        }
    }
}
