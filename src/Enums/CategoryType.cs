/*
 * Lists the kinds a category can be, from headers to signed text.
 */
namespace ChartNotesManager.Enums
{
	public enum CategoryType
	{
		Header ,
		Paragraph,
		MultiSelect,
		SingleSelect,
		Date,
		Time,
		Duration,
		Text,
		CheckBox,
		SignedDate,
        TextWithDateAndSign
    }
}
