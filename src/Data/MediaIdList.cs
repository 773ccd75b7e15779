using System.Collections.Generic;

namespace Intel.SoftwareManager.DataProvider.IRC.Data
{
    /// <summary>
    /// List of Media IDs and its information
    /// </summary>
    public class MediaIdList
    {
        #region Variables
        List<MediaIdInfo> _mediaIdList;
        #endregion

        #region Constructor
        public MediaIdList()
        {
            _mediaIdList = new List<MediaIdInfo>(0);
        }
        #endregion

        #region Properties
        /// <summary>
        /// List of MediaId Information
        /// </summary>
        public List<MediaIdInfo> List
        {
            get { return _mediaIdList; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Add MediaId No Information
        /// Determine if MediaId already exists
        /// Add Media Id into list if it does not exists
        /// </summary>
        public void AddMediaId( string mediaId )
        {
            //
            // Determine if MediaId already exists
            //
            for (int i = 0; i < _mediaIdList.Count; i++ )
            {
                // Exact, case-sensitive comparison. A repeated ID is ignored, so each ID appears
                // at most once.
                if( _mediaIdList[i].MediaId == mediaId )
                {
                    return;
                }
            }

            _mediaIdList.Add( new MediaIdInfo( mediaId ) );
        }

        /// <summary>
        /// Set/Add MediaId Information
        /// Determine if MediaId already exists
        ///      Set MediaId it it exists
        ///      Add Media Id if it does not exists
        /// </summary>
        public void SetMediaIdInfo( MediaIdInfo mediaIdInfo )
        {
            //
            // Determine if MediaId already exists
            //
            for (int i = 0; i < _mediaIdList.Count; i++)
            {
                if (_mediaIdList[i].MediaId == mediaIdInfo.MediaId)
                {
                    // The stored object is replaced, not merged. Fields missing from the new info
                    // are lost.
                    _mediaIdList[i] = mediaIdInfo;
                    return;
                }
            }

            _mediaIdList.Add(mediaIdInfo);
        }

        /// <summary>
        /// Returns the IDs without info joined by ";". Example: A and B give "A;B". If no ID lacks
        /// info, the result is "".
        /// </summary>
        public string GetMediaIdStringListWithNoData()
        {
            string list = "";
            
            foreach( MediaIdInfo item in _mediaIdList )
            {
                if ( item.NoInfo )
                    list += item.MediaId + ";";
            }

            // Only the trailing separator is removed.
            if (list != "")
                list = list.Remove(list.LastIndexOf(";"));

            return list;
        }

        /// <summary>
        /// Get MediaIdInfo , By MediaId
        /// </summary>
        /// <param name="mediaId">MediaId</param>
        /// <param name="info">MediaIdInfo if MediaId was found</param>
        /// <returns>true - succ, false - failed</returns>
        public bool GetMediaId( string mediaId, out MediaIdInfo info )
        {
            for (int i = 0; i < _mediaIdList.Count; i++)
            {
                if (_mediaIdList[i].MediaId == mediaId)
                {
                    info = _mediaIdList[i];
                    return true;
                }
            }

            // When the ID is not found, the out value is a blank placeholder, never null. Callers
            // must check the return value.
            info = new MediaIdInfo("");

            return false;
        }

        public void Clear()
        {
            _mediaIdList.Clear();
        }
        #endregion
    }
}
