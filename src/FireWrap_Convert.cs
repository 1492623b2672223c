/*
 * Empty class with only a public parameterless constructor and no state.
 */
namespace DalmeVex.FireWrap
{
	public class FireWrap_Convert
	{
		public FireWrap_Convert()
		{
		}
	}
}
