/*
 * Assigns consecutive integer codes to frame rates, slowest first.
 */
using System.Security.Permissions;

namespace DalmeVex.FireWrap
{
public enum enFrameRate : int
{
  E_FRAMERATE_1_875 = 0,
  E_FRAMERATE_3_75 = 1,
  E_FRAMERATE_7_5 = 2,
  E_FRAMERATE_15 = 3,
  E_FRAMERATE_30 = 4,
  E_FRAMERATE_60 = 5,
  E_FRAMERATE_120 = 6,
  E_FRAMERATE_240 = 7,
  /// <summary>
  /// Equals the count of rate members above it.
  /// </summary>
  E_FRAMERATE_LAST = 8
}


}
