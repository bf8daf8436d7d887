/*
 * Lists the names of general settings as members of one enum.
 */
namespace almeRix.Settings
{
	internal enum Enums
	{
		GENERAL_DEFAULTFEEDSINSTALLED,
		GENERAL_WELCOME,
		GENERAL_DONT_DISPLAY_LICENSE,
		GENERAL_DONT_DISPLAY_CORP_DIALOG,
		GENERAL_ITEMS_IN_SEPARATE_FOLDERS,
	}
}
