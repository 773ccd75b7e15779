/*
 * Tracks per-serial-number lookup results in a list keyed by the exact, case-sensitive serial
 * string. SerialNumberInfo holds what is known about one serial and starts with NoInfo true and
 * Invalid false. SerialNumberList adds, replaces and searches entries by linear scan, and it can
 * join the serials that still lack data and are not invalid into one semicolon-separated string. A
 * serial added with only its string stays in that string until SetSerialNumberInfo replaces it
 * with an info whose NoInfo is false, or until it is marked invalid.
 */
using System;
using System.Collections.Generic;

namespace Intel.SoftwareManager.DataProvider.IRC.Data
{
    public class SerialNumberInfo
    {
        private string _serialNumber;

        private string _productName;
        private string _productVersion;

        private DateTime _subscriptionEndDate;
        private DateTime _licenseEndDate;

        private string _purchaseUrl;
        private string _supportType;

        private bool _retired;

        private int _ircErrorCode;

        private bool _invalid;
        private bool _noInfo;

        /// <summary>
        /// The defaults describe a serial nothing is known about: MaxValue end dates, error code 0,
        /// and NoInfo true, so the serial counts as pending in GetSerialNumberStringListWithNoData.
        /// </summary>
        public SerialNumberInfo(string serialNumber)
        {
            _serialNumber = serialNumber;

            _productName = "";
            _productVersion = "";
            _subscriptionEndDate = DateTime.MaxValue;
            _licenseEndDate = DateTime.MaxValue;
            _purchaseUrl = "";
            _supportType = "";
            _retired = false;
            _ircErrorCode = 0;

            _invalid = false;
            _noInfo = true;
        }

        public string SerialNumber
        {
            get { return _serialNumber; }
            set { _serialNumber = value; }
        }

        public string ProductName
        {
            get { return _productName; }
            set { _productName = value; }
        }

        public string ProductVersion
        {
            get { return _productVersion; }
            set { _productVersion = value; }
        }

        public DateTime SubscriptionEndDate
        {
            get { return _subscriptionEndDate; }
            set { _subscriptionEndDate = value; }
        }

        public DateTime LicenseEndDate
        {
            get { return _licenseEndDate; }
            set { _licenseEndDate = value; }
        }

        public string PurchaseUrl
        {
            get { return _purchaseUrl; }
            set { _purchaseUrl = value; }
        }

        public string SupportType
        {
            get { return _supportType; }
            set { _supportType = value; }
        }

        public bool Retired
        {
            get { return _retired; }
            set { _retired = value; }
        }

        public int IrcErrorCode
        {
            get { return _ircErrorCode; }
            set { _ircErrorCode = value; }
        }

        public bool Invalid
        {
            get { return _invalid; }
            set { _invalid = value; }
        }

        public bool NoInfo
        {
            get { return _noInfo; }
            set { _noInfo = value; }
        }
    }

    public class SerialNumberList
    {
        private List<SerialNumberInfo> _serialNumberList;

        public SerialNumberList()
        {
            _serialNumberList = new List<SerialNumberInfo>(0);
        }

        public List<SerialNumberInfo> List
        {
            get { return _serialNumberList; }
        }

        /// <summary>
        /// A serial already present is ignored and the existing entry is kept; use
        /// SetSerialNumberInfo to replace it.
        /// </summary>
        public void AddSerialNumber(string serialNumber)
        {
            foreach (SerialNumberInfo info in _serialNumberList)
            {
                if (info.SerialNumber == serialNumber)
                {
                    return;
                }
            }

            _serialNumberList.Add(new SerialNumberInfo(serialNumber));

        }

        /// <summary>
        /// Applies the same duplicate rule to a caller-built info. The object itself is stored, so
        /// later changes made through the caller's reference show up in the list.
        /// </summary>
        public void AddSerialNumber(SerialNumberInfo serialNumber)
        {
            foreach (SerialNumberInfo info in _serialNumberList)
            {
                if (info.SerialNumber == serialNumber.SerialNumber)
                {
                    return;
                }
            }

            _serialNumberList.Add(serialNumber);

        }

        /// <summary>
        /// Replaces the first entry with the same serial, or appends when none matches, so unlike
        /// AddSerialNumber the newest info wins.
        /// </summary>
        public void SetSerialNumberInfo(SerialNumberInfo serialNumberInfo)
        {
            for (int i = 0; i < _serialNumberList.Count; i++)
            {
                if (_serialNumberList[i].SerialNumber == serialNumberInfo.SerialNumber)
                {
                    _serialNumberList[i] = serialNumberInfo;
                    return;
                }
            }

            _serialNumberList.Add(serialNumberInfo);
        }

        /// <summary>
        /// Joins the serials with NoInfo true and Invalid false, in list order, with semicolons
        /// between them. With A pending, B filled and C pending, the loop builds A;C; and removing
        /// from the last semicolon yields A;C. If nothing matches, the result is an empty string.
        /// </summary>
        public string GetSerialNumberStringListWithNoData()
        {
            string retVal = "";

            foreach (SerialNumberInfo info in _serialNumberList)
            {
                if (info.NoInfo && (!info.Invalid))
                {
                    retVal = retVal + info.SerialNumber + ";";
                }
            }

            if (retVal != "")
            {
                retVal = retVal.Remove(retVal.LastIndexOf(";"));
            }

            return retVal;
        }

        /// <summary>
        /// Does nothing for an unknown serial. Because SerialNumberInfo is a class, setting Invalid
        /// already changes the stored object, and the write back stores the same reference.
        /// </summary>
        public void UpdateInvalideSerialNumberStatus(string serialNumber, bool invalid)
        {
            for (int i = 0; i < _serialNumberList.Count; i++)
            {
                if (_serialNumberList[i].SerialNumber == serialNumber)
                {
                    SerialNumberInfo info = _serialNumberList[i];
                    info.Invalid = invalid;
                    _serialNumberList[i] = info;
                    return;
                }
            }
        }

        /// <summary>
        /// On a miss, info is a new object with an empty serial rather than null, so callers can
        /// read it without a null check but must use the return value to detect the miss.
        /// </summary>
        public bool GetSerialNumber(string serialNumber, out SerialNumberInfo info)
        {
            for (int i = 0; i < _serialNumberList.Count; i++)
            {
                if (_serialNumberList[i].SerialNumber == serialNumber)
                {
                    info = _serialNumberList[i];
                    return true;
                }
            }

            info = new SerialNumberInfo("");
            return false;
        }

        public void Clear()
        {
            _serialNumberList.Clear();
        }
    }
}
