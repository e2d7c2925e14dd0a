/*
 * Menu level the converters switch on to choose a brush.
 */
namespace ObleLin
{
	public enum MenuItemType
	{
		FirstLevel,
		SecondLevel
	}
}
