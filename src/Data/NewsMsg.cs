/*
 * A news message that adds a publication date to the base fields; DateTime.MinValue marks a date
 * not yet set.
 */
using System;

namespace Intel.SoftwareManager.DataProvider.IRC.Data
{
    public class NewsMsg : MsgBase
    {
        #region Constructor
        public NewsMsg()
        {
            _publishedDate = DateTime.MinValue;
        }
        #endregion

        private DateTime _publishedDate;
        public DateTime PublishedDate
        {
            get { return _publishedDate; }
            set { _publishedDate = value; }
        }

    }
}
