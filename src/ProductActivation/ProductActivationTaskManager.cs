/*
 * Runs a product license activation on a BackgroundWorker and reports the outcome through the
 * OnProductActivationFinished event. PerformProductActivation packs its inputs into a
 * ProductActivationWorkerArgument, WorkerDoWork hands them to ProductActivation.ActivateLicense on
 * a worker thread, and WorkerRunWorkerCompleted maps the outcome to a Success, Failed or Cancel
 * status. A separate static path, ActivateProduct, looks up a license's title, serial number and
 * media id and shows a modal activation form, keeping one form instance in a static field across
 * calls.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Intel.SoftwareManager.DataProvider.IRC.Data;
using Intel.SoftwareManager.Logging;

namespace Intel.SoftwareManager.DataProvider.IRC.ProductActivation
{
    public class ProductActivationTaskManager
    {
        #region Task
        #region delegates

        public delegate void ProductActivationFinished(ProductActivationTaskResult result);
        public event ProductActivationFinished OnProductActivationFinished;

        #endregion delegates

        private readonly BackgroundWorker _worker;

        public ProductActivationTaskManager()
        {
            // Cancellation support is required here; without it CancelAsync throws
            // InvalidOperationException.
            _worker = new BackgroundWorker { WorkerSupportsCancellation = true };
            _worker.DoWork += WorkerDoWork;
            _worker.RunWorkerCompleted += WorkerRunWorkerCompleted;
        }

        public bool PerformProductActivation(string licenseMsgId, string serialNumber, string mediaId, ProductActivation.Mode mode)
        {
            var parameter = new ProductActivationWorkerArgument
            {
                LicenseMsgId = licenseMsgId,
                SerialNumber = serialNumber,
                MediaId = mediaId,
                Mode = mode
            };
            // The single worker cannot run twice at once: RunWorkerAsync throws
            // InvalidOperationException if a previous activation is still busy. Otherwise this
            // returns true at once, before any activation work is done.
            _worker.RunWorkerAsync(parameter);
            return true;
        }

        public bool CancelProductActivation()
        {
            // CancelAsync only sets CancellationPending, so work stops only if ActivateLicense
            // checks it through the worker passed to it. Returns true whether or not anything was
            // running.
            _worker.CancelAsync();

            return true;
        }

        public struct ProductActivationWorkerArgument
        {
            public string LicenseMsgId;
            public string SerialNumber;
            public string MediaId;
            public ProductActivation.Mode Mode;
        }

        private static void WorkerDoWork(object sender, DoWorkEventArgs e)
        {
            var backgroundWorker = sender as BackgroundWorker;

            // Unboxes the argument, so e.Argument must be a ProductActivationWorkerArgument.
            var argument = (ProductActivationWorkerArgument)e.Argument;

            var productActivation = new ProductActivation();
            // The worker and event args are passed on so ActivateLicense can poll for
            // cancellation. The returned value arrives in WorkerRunWorkerCompleted as e.Result.
            e.Result = productActivation.ActivateLicense(argument.LicenseMsgId, argument.SerialNumber, argument.MediaId, argument.Mode, backgroundWorker, e);
        }

        #endregion

        #region Task Result

        public enum ProductActivationTaskFinishStatus
        {
            Success,
            Failed,
            Cancel
        }

        public struct ProductActivationTaskResult
        {
            public ProductActivationTaskFinishStatus Status;
            public ProductActivation.ProductActivationResult Result;
        }
        #endregion

        /// <summary>
        /// Raised by BackgroundWorker when the work ends; the cancelled case is checked first
        /// because reading e.Result after a cancellation throws.
        /// </summary>
        private void WorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ProductActivationTaskResult result = new ProductActivationTaskResult();

            if (e.Cancelled)
            {
                Log.LogWarning("RunWorkerCompleted (activation): canceled");
                result.Status = ProductActivationTaskFinishStatus.Cancel;
                // On cancel, Result is the default struct with its error forced to Success, so
                // listeners should go by Status.
                result.Result.ProductActivationError = EProductActivationError.Success;
            }
            else if (((ProductActivation.ProductActivationResult)e.Result).ProductActivationError == EProductActivationError.Success)
            {
                Log.LogMessage("RunWorkerCompleted (activation): success");
                result.Status = ProductActivationTaskFinishStatus.Success;
                result.Result = (ProductActivation.ProductActivationResult)e.Result;
            }
            else
            {
                Log.LogError("RunWorkerCompleted (activation): failed");
                result.Status = ProductActivationTaskFinishStatus.Failed;
                result.Result = (ProductActivation.ProductActivationResult)e.Result;
            }

            // The event is null when nothing is subscribed.
            if (OnProductActivationFinished != null)
            {
                OnProductActivationFinished(result);
            }
        }

        
        #region Form
        /// <summary>
        /// Created lazily on first use and reused afterwards, so its properties carry over between
        /// calls until they are reset below.
        /// </summary>
        private static ProductActivationForm _productActivationForm;

        public static bool ActivateProduct(string licenseMsgId, ProductActivation.Mode mode)
        {
            bool result = false;
            string licenseProductName = "";
            string serialNumber = "";
            string mediaId = "";

            // The first license whose Id matches wins; if none match, name, serial and media id
            // stay empty.
            foreach (LicenseMsg licenseMsg in DataManager.DefaultDataManager.Licenses.ListLicenseMsg)
            {
                if (licenseMsg.Id == licenseMsgId)
                {
                    licenseProductName = licenseMsg.Title;
                    serialNumber = licenseMsg.SerialNumber;

                    // An empty serial on the message falls back to the serial number list, looked
                    // up by the same license id.
                    if (serialNumber == "")
                    {
                        SerialNumberInfo s;
                        if (DataManager.DefaultDataManager.Licenses.ListSerialNumber.GetSerialNumber(licenseMsg.Id, out s))
                        {
                            serialNumber = s.SerialNumber;
                        }
                    }
                    mediaId = licenseMsg.MediaId;
                    break;
                }
            }

            // Refresh and remove cannot proceed without a serial number, so they return false
            // without showing the form; other modes continue even with an empty serial.
            if ((mode == ProductActivation.Mode.RefreshLicense) || (mode == ProductActivation.Mode.RemoveLicense))
            {
                if (serialNumber == "")
                {
                    return false;
                }
            }

            if (_productActivationForm == null)
            {
                _productActivationForm = new ProductActivationForm();
            }

            _productActivationForm.LicenseMsgId = licenseMsgId;
            _productActivationForm.LicenseProductName = licenseProductName;
            _productActivationForm.SerialNumber = serialNumber;
            _productActivationForm.MediaId = mediaId;
            // Init receives the mode only after all four properties have been assigned.
            _productActivationForm.Init(mode);

            // ShowDialog blocks until the form closes, and only an OK result counts as success.
            if (_productActivationForm.ShowDialog() == DialogResult.OK)
            {
                result = true;
            }

            return result;
        }
        #endregion
    }
}
