/*
 * Six format-parser entry kinds valued 0 to 5, with Root first at 0.
 */
namespace FlashView.Utils.FormatParser
{
    internal enum EntryType
    {
        Root,
        Text,
        Tag,
        BrTag,
        UnaryTag,
        FormattingTag,
    }
}
