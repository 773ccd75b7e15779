/*
 * Shared Id, Title and Description for message types such as LicenseMsg and NewsMsg; all three
 * start as empty strings rather than null, so comparisons with "" work before anything is
 * assigned.
 */
namespace Intel.SoftwareManager.DataProvider.IRC.Data
{
    /// <summary>
    /// Base class for messages
    /// </summary>
    public class MsgBase
    {
        #region Constructor
        public MsgBase()
        {
            _id = "";
            _title = "";
            _description = "";
        }
        #endregion

        #region Properties
        private string _id;
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        private string _title;
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        private string _description;
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
        #endregion
    }
}
