/*
 * Persists the DataSetCache to an XML file in the directory from
 * LocalProductDataProvider.GetDataBaseLocation. A static default instance resolves the path once,
 * Load replaces contents from the file and Save writes them back, and each logs failures and
 * returns false instead of throwing.
 */
using System;
using System.Data;
using System.IO;

namespace Intel.SoftwareManager.DataProvider.IRC.DataCache
{
  using Intel.SoftwareManager.DataProvider.IRC.Providers;
  public class CacheManager
  {
    public static CacheManager DefaultCacheManager = new CacheManager();

    private const string CacheFileName = "cache.xml";

    private string _cacheFullFileName;
    private DataSetCache _dataSetCache;

    public CacheManager()
    {
      _cacheFullFileName = Path.Combine(LocalProductDataProvider.GetDataBaseLocation(true), CacheFileName);
      _dataSetCache = new DataSetCache();
    }

    public DataSetCache DataSetCache { get { return _dataSetCache; } }

    public bool Load()
    {
      bool result = true;

      // A missing file is not an error: the cache is left untouched and true is returned.
      if (File.Exists(_cacheFullFileName))
      {
        try
        {
          // Cleared first so that rows read replace rather than merge; a failed read leaves it
          // already cleared.
          _dataSetCache.Clear();
          _dataSetCache.ReadXml(_cacheFullFileName, XmlReadMode.Auto);
        }
        catch (Exception err)
        {
          Logging.Log.LogError("Error during loading IRC data provider local cache file : " + err.Message);
          result = false;
        }
      }

      return result;
    }

    public bool Save()
    {
      bool result = true;

      try
      {
        // The schema is written so that Load's Auto mode can restore column types.
        _dataSetCache.WriteXml(_cacheFullFileName, XmlWriteMode.WriteSchema);
      }
      catch (Exception err)
      {
        Logging.Log.LogError("Error during saving IRC data provider local cache file : " + err.Message);
        result = false;
      }

      return result;
    }    
  }
}
