namespace CastleTypes.Utils
{
    /// <summary>
    /// A JSON string, number or literal. Text holds a string's content, the number or literal as
    /// written, and null for the null literal.
    /// </summary>
    public class JSONValue : JSONNode
    {
        private readonly string _text;

        public JSONValue(string text)
        {
            _text = text;
        }

        public string Text
        {
            get { return _text; }
        }
    }
}
