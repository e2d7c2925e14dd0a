/*
 * Invitation types: Text, Mail, Copy, TextOnly and CopyOnly.
 */
namespace ObleLin
{
	public enum InvitationType
	{
		Text,
		Mail,
		Copy,
		TextOnly,
		CopyOnly,
	}
}
