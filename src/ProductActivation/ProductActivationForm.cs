/*
 * Runs the licence dialog. The caller sets the licence message id, product name, serial number and
 * media id, then calls Init with a mode. The main button checks the serial number in add mode,
 * disables input and hands the request to the task manager. The manager's finished event brings
 * the form back: it shows success, shows an error chosen from the returned
 * EProductActivationError, or closes on cancel. Two flags carry state between clicks:
 * _activationRunning gates the controls, and _activationSucceeded turns the main button into a
 * close button.
 */
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Intel.SoftwareManager.DataProvider.IRC.Properties;
using Intel.SoftwareManager.DataProvider.IRC.Tools;
using Intel.SoftwareManager.Logging;

namespace Intel.SoftwareManager.DataProvider.IRC.ProductActivation
{
    /// <summary>
    /// Dialog that adds, refreshes or removes a licence. The work runs in the background through
    /// the form's own ProductActivationTaskManager.
    /// </summary>
    public partial class ProductActivationForm : Form
    {
        #region local data

        /// <summary>
        /// Created once per form and kept for its lifetime, so the finished-event subscription made
        /// in the constructor stays valid across every later Init.
        /// </summary>
        private readonly ProductActivationTaskManager _taskManager;

        private ProductActivation.Mode _mode;

        /// <summary>
        /// Set once the work has succeeded: the main button then closes the dialog.
        /// </summary>
        private bool _activationSucceeded;

        /// <summary>
        /// True from the main-button click until the finished event arrives. While it is true, the
        /// serial box, help link and main button are disabled, and Cancel also cancels the running
        /// task.
        /// </summary>
        private bool _activationRunning;

        /// <summary>
        /// Request inputs set by the caller. Init reads the product name and serial number, so they
        /// must be set before Init. The message id and media id are read only when the main button
        /// sends the request.
        /// </summary>
        private string _licenseMsgId;
        private string _licenseProductName;
        private string _serialNumber;
        private string _mediaId;
        #endregion

        #region Constructors
        public ProductActivationForm()
        {
            InitializeComponent();

            _taskManager = new ProductActivationTaskManager();
            // The handler is the only place that clears _activationRunning, so if this event were
            // never raised the inputs would stay disabled.
            _taskManager.OnProductActivationFinished += TaskManagerOnProductActivationFinished;
        }
        #endregion

        #region Properties
        public string LicenseMsgId
        {
            get { return _licenseMsgId; }
            set { _licenseMsgId = value; }
        }

        public string LicenseProductName
        {
            get { return _licenseProductName; }
            set { _licenseProductName = value; }
        }

        public string SerialNumber
        {
            get { return _serialNumber; }
            set { _serialNumber = value; }
        }

        public string MediaId
        {
            get { return _mediaId; }
            set { _mediaId = value; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Puts the form in the first state of the mode, whatever an earlier use left.
        /// </summary>
        public void Init(ProductActivation.Mode mode)
        {
            _mode = mode;
            _activationSucceeded = false;
            _activationRunning = false;

            labelProductName.Text = _licenseProductName;
            // In add mode the box starts empty and editable with the help link shown. In refresh
            // and remove modes it shows the stored serial number read-only, so the request reuses
            // it unchanged.
            textBoxSerialNumber.Text = (mode == ProductActivation.Mode.AddLicese) ? "" : _serialNumber;
            textBoxSerialNumber.ReadOnly = (mode != ProductActivation.Mode.AddLicese);
            linkLabelHowToFindSerialNumber.Visible = (mode == ProductActivation.Mode.AddLicese);
            buttonMain.Image = Resources.shield_16x16;
            buttonCancel.Text = Resources.button_cancel;

            switch (mode)
            {
                case ProductActivation.Mode.AddLicese:
                    Text = Resources.activation_form_title_add_license;
                    buttonMain.Text = Resources.button_activate;
                    ShowMessage(null, "", "");
                    break;
                case ProductActivation.Mode.RefreshLicense:
                    Text = Resources.activation_form_title_refresh_license;
                    buttonMain.Text = Resources.button_refresh;
                    ShowMessage(null, "", "");
                    break;
                case ProductActivation.Mode.RemoveLicense:
                    Text = Resources.activation_form_title_remove_license;
                    buttonMain.Text = Resources.button_delete;
                    // Remove mode shows a warning icon and title before anything runs. The other
                    // modes start with a blank message area, clearing whatever an earlier use
                    // left.
                    ShowMessage(Resources.pop_up_warning_32x32, Resources.activation_title_remove_license, "");
                    break;
            }

            // With _activationRunning just reset to false, this re-enables inputs that an earlier
            // run left disabled.
            UpdateControlsState();
        }

        private void ShowMessage(System.Drawing.Image image, string title, string description)
        {
            pictureBoxIcon.Image = image;
            labelTitle.Text = title;
            labelDescription.Text = description;
        }

        private void ShowError(string title, string description)
        {
            ShowMessage(Resources.pop_up_error_32x32, title, description);
        }

        private void UpdateControlsState()
        {
            textBoxSerialNumber.Enabled = !_activationRunning;
            linkLabelHowToFindSerialNumber.Enabled = !_activationRunning;
            buttonMain.Enabled = !_activationRunning;
        }

        /// <summary>
        /// A serial number holds letters, digits and '-' only, and is not empty.
        /// </summary>
        private static bool IsSerialNumberFormatValid(string serialNumber)
        {
            // For example "AB12-CD34" passes, "AB12 CD34" fails on the space, and "" fails because
            // + needs at least one character.
            return Regex.IsMatch(serialNumber, "^[A-Za-z0-9-]+$");
        }
        #endregion

        #region Events
        private void ButtonMainClick(object sender, EventArgs e)
        {
            // After success the same button reads Close, so a second click ends the dialog with OK
            // instead of sending the request again.
            if (_activationSucceeded)
            {
                DialogResult = DialogResult.OK;
                return;
            }

            string serialNumber = textBoxSerialNumber.Text;

            // Only add mode checks the format; the other modes send the read-only serial number
            // the caller gave.
            if (_mode == ProductActivation.Mode.AddLicese && !IsSerialNumberFormatValid(serialNumber))
            {
                ShowError(Resources.activation_error_invalide_sn_format_title, Resources.activation_error_invalide_sn_format_description);
                return;
            }

            ShowMessage(null, "", "");
            // Controls are disabled before the request starts, so the text cannot change and the
            // button cannot fire twice while it runs.
            _activationRunning = true;
            UpdateControlsState();

            _taskManager.PerformProductActivation(_licenseMsgId, serialNumber, _mediaId, _mode);
        }

        private void ButtonCancelClick(object sender, EventArgs e)
        {
            // Cancelling the task is requested only while it runs. The dialog then closes with
            // Cancel at once, without waiting for the finished event.
            if (_activationRunning)
            {
                _taskManager.CancelProductActivation();
            }
            DialogResult = DialogResult.Cancel;
        }

        private void LinkLabelHowToFindSerialNumberLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process.Start(Config.DefaultConfig.HowToFindMySerialNumberURL);
            }
            catch (Exception exc)
            {
                // A failure to open the help link is only logged, and the dialog stays as it was.
                Log.LogError("Cannot open URL: " + exc.Message);
            }
        }

        private void TaskManagerOnProductActivationFinished(ProductActivationTaskManager.ProductActivationTaskResult result)
        {
            // Cleared first for every status, so the controls are re-enabled before the result
            // decides what to show.
            _activationRunning = false;
            UpdateControlsState();

            switch (result.Status)
            {
                case ProductActivationTaskManager.ProductActivationTaskFinishStatus.Success:
                    _activationSucceeded = true;
                    switch (_mode)
                    {
                        case ProductActivation.Mode.AddLicese:
                            ShowMessage(null, Resources.activation_success_add_license, "");
                            break;
                        case ProductActivation.Mode.RefreshLicense:
                            ShowMessage(null, Resources.activation_success_refresh_license, "");
                            break;
                        case ProductActivation.Mode.RemoveLicense:
                            ShowMessage(null, Resources.activation_success_remove_license, "");
                            break;
                    }
                    // Runs after UpdateControlsState has re-enabled the box, keeping the serial
                    // number locked once the work has succeeded.
                    textBoxSerialNumber.Enabled = false;
                    buttonMain.Image = null;
                    buttonMain.Text = Resources.button_close;
                    break;

                case ProductActivationTaskManager.ProductActivationTaskFinishStatus.Failed:
                    switch (result.Result.ProductActivationError)
                    {
                        case EProductActivationError.ErrorNoIRCServerConnection:
                            ShowError(Resources.activation_error_no_connection_title, Resources.activation_error_no_connection_description);
                            break;
                        case EProductActivationError.ErrorInvalidSerialNumber:
                            ShowError(Resources.activation_error_invalide_sn_title, Resources.activation_error_invalide_sn_description);
                            break;
                        case EProductActivationError.ErrorInvalidSerialNumberFloating:
                            ShowError(Resources.activation_error_invalide_sn_floating_title, Resources.activation_error_invalide_sn_floating_description);
                            break;
                        case EProductActivationError.ErrorInvalidSerialNumberForProduct:
                            ShowError(Resources.activation_error_invalide_sn_for_product_title, Resources.activation_error_invalide_sn_for_product_description);
                            break;
                        // Any other code, such as ErrorUnknown or ErrorCannonCopyLic, falls back
                        // to the generic error text.
                        default:
                            ShowError(Resources.activation_error_unknown_title, Resources.activation_error_unknown_description);
                            break;
                    }
                    // _activationSucceeded stays false, so clicking Retry sends the request again
                    // with the box's current text and the same mode.
                    buttonMain.Text = Resources.button_retry;
                    break;

                case ProductActivationTaskManager.ProductActivationTaskFinishStatus.Cancel:
                    // A cancelled task closes the dialog with Cancel, the same result the Cancel
                    // button gives.
                    DialogResult = DialogResult.Cancel;
                    break;
            }
        }
        #endregion
    }
}
