/*
 * Assigns consecutive integer codes to link speeds, slowest first.
 */
using System.Security.Permissions;

namespace DalmeVex.FireWrap
{
public enum enPhySpeed : int
{
  E_PHYSPEED_100MBIT = 0,
  E_PHYSPEED_200MBIT = 1,
  E_PHYSPEED_400MBIT = 2,
  E_PHYSPEED_800MBIT = 3,
  E_PHYSPEED_AUTO = 4,
  /// <summary>
  /// Equals the count of members above.
  /// </summary>
  E_PHYSPEED_LAST = 5
}

}
