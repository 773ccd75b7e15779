/*
 * Exposes one static manual-reset event, shared process-wide and starting unsignaled.
 */
using System.Threading;

namespace Intel.SoftwareManager.DataProvider.IRC
{
  public class Core
  {
    public Core() { }

    public static ManualResetEvent CancelCurrentAction = new ManualResetEvent(false);
  }
}
