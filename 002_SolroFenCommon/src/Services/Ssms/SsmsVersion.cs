/*
 * Byte-backed enum of SSMS releases, where Unknown is 0 and is the default value.
 */
namespace SolroFen.Common.Services.Ssms
{
  public enum SsmsVersion: byte
  {
    Unknown,
    Ssms2008,
    Ssms2008R2,
    Ssms2012,
    Ssms2014,
    Ssms2016,
    Ssms2017,
    Ssms2018,
  }
}
