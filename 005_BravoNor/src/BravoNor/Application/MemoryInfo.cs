/*
 * Reports free memory in bytes by multiplying the memfree figure by 1024, or returns -1 when the
 * read fails.
 */
using BravoNor.Application;

namespace BravoNor.Application
{
  public class MemoryInfo
  {
    public long GetFreeMemoryBytes()
    {
      var success = meminfo.getMemInfo();
      if(!success)
      {
        return -1;
      }

      return meminfo.minf.memfree * 1024;
    }
  }
}
