/*
 * Class with no members; it declares no state or behaviour.
 */
using Microsoft.Shell;
using System.Windows;

namespace ObleLin.Utils
{
	public class StartAndJoin
	{
	}
}
