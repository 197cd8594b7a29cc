/*
 * A borderless splash form with no taskbar entry shows a status label over a background image,
 * plus a Cancel button that starts hidden. A shared instance is created on first access and reused
 * until it closes; its reference is then dropped, so the next access builds a new form. The label
 * text can be set from any thread.
 */
#region
using System;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using SplashScreenNoCancel.Properties;
#endregion

namespace Calranex.Utility {
    public class FrmSplashScreen : Form {
        #region "Constructor/Destructor"

        // Constructors must not be Async and thus should not invoke anything that is Async
        public FrmSplashScreen() {
            // This call is required by the designer.
            InitializeComponent();

            // Add any initialization after the InitializeComponent() call.
        }

        #endregion

        #region "Dispose"

        /// <summary>
        /// Disposes the component container only on an explicit Dispose call, not from a finalizer,
        /// and then defers to the base form.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region "Enums"

        #endregion

        #region "Constants"

        #endregion

        #region "Type Declarations"

        #endregion

        #region "Module Variable Declarations"

        private System.ComponentModel.IContainer components;
        private Button _btnButtonCancel;
        private Label _labelDisplay;
        /// <summary>
        /// Backing field for Default; it is reset to null when that instance closes.
        /// </summary>
        private static FrmSplashScreen _defaultInstance;

        #endregion

        #region "Global Variable Declarations"

        #endregion

        #region "COMPONENT DESIGNER SETUP"

        // NOTE: The following procedure Is required by the Component Designer
        // It can be modified using the Component Designer.
        // Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent() {
            _btnButtonCancel = new Button();
            _labelDisplay = new Label();
            SuspendLayout();
            //_btnButtonCancel
            _btnButtonCancel.Image = Resources.x_24;
            _btnButtonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            _btnButtonCancel.Location = new System.Drawing.Point(20, 145);
            _btnButtonCancel.Name = "_btnButtonCancel";
            _btnButtonCancel.Size = new System.Drawing.Size(90, 32);
            _btnButtonCancel.TabIndex = 0;
            _btnButtonCancel.Text = "Cancel     ";
            _btnButtonCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            _btnButtonCancel.UseVisualStyleBackColor = true;
            _btnButtonCancel.UseWaitCursor = true;
            _btnButtonCancel.Visible = false;
            _btnButtonCancel.Click += BtnButtonCancelClick;
            //_labelDisplay
            _labelDisplay.Anchor = AnchorStyles.Top;
            _labelDisplay.BackColor = System.Drawing.Color.Gainsboro;
            _labelDisplay.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.0F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            _labelDisplay.Location = new System.Drawing.Point(-8, 122);
            _labelDisplay.Name = "_labelDisplay";
            _labelDisplay.Size = new System.Drawing.Size(142, 20);
            _labelDisplay.TabIndex = 1;
            _labelDisplay.Text = "Loading Data...";
            _labelDisplay.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            //FrmSplashScreen
            AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = System.Drawing.Color.Gainsboro;
            BackgroundImage = Resources.database_search_128;
            BackgroundImageLayout = ImageLayout.None;
            ClientSize = new System.Drawing.Size(128, 145);
            Controls.Add(_btnButtonCancel);
            Controls.Add(_labelDisplay);
            Cursor = Cursors.WaitCursor;
            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.None;
            Name = "FrmSplashScreen";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Form1";
            TransparencyKey = System.Drawing.Color.White;
            Load += FrmSplashScreenLoad;
            ResumeLayout(false);
        }

        #endregion

        #region "PROPERTIES"

        /// <summary>
        /// The Cancel button starts hidden; Default makes it visible on the shared instance.
        /// </summary>
        public bool CancelButtonVisible {
            get { return _btnButtonCancel.Visible; }
            set { _btnButtonCancel.Visible = value; }
        }

        public string SplashLabelText {
            get { return _labelDisplay.Text; }
            set { UpdateLabel(value); }
        }

        private delegate void UpdateLabelDelegate(string pNewText);

        /// <summary>
        /// Off the UI thread, this re-invokes itself synchronously on the label's thread and
        /// returns, so the assignment below runs only on the UI thread.
        /// </summary>
        private void UpdateLabel(string pNewText) {
            if (_labelDisplay.InvokeRequired) {
                _labelDisplay.Invoke(new UpdateLabelDelegate(UpdateLabel), pNewText);
                return;
            }
            try {
                _labelDisplay.Text = pNewText;
            }
            catch (Exception) {
                // A failed assignment is swallowed and only breaks into an attached debugger.
                if (Debugger.IsAttached)
                    Debugger.Break();
            }
        }

        #endregion

        #region "E V E N T   H A N D L E R S"

        public static FrmSplashScreen Default {
            get {
                if (_defaultInstance == null) {
                    _defaultInstance = new FrmSplashScreen();
                    // Clears the cached field on close, so a closed form is not handed out again.
                    _defaultInstance.FormClosed += DefaultInstanceFormClosed;
                    _defaultInstance.CancelButtonVisible = true;
                }

                return _defaultInstance;
            }
        }

        private static void DefaultInstanceFormClosed(object sender, FormClosedEventArgs e) {
            _defaultInstance = null;
        }

        private void BtnButtonCancelClick(object sender, EventArgs e) {
            // On a form shown with ShowDialog, setting DialogResult closes it and returns Cancel
            // to the caller.
            DialogResult = DialogResult.Cancel;
        }

        private void FrmSplashScreenLoad(object sender, EventArgs e) {
            Cursor = Cursors.WaitCursor;
            // Repaints at once so the form shows immediately; the 1 ms sleep then briefly yields
            // the thread.
            Refresh();
            Thread.Sleep(1);
        }

        #endregion

        #region "PUBLIC & INTERNAL FUNCTIONS"

        #endregion

        #region "FORM MODULE LEVEL SUBROUTINES"

        #endregion
    }
}
