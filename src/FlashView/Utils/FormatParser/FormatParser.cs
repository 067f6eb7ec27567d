namespace FlashView.Utils.FormatParser
{
    using System.Collections.Generic;

    using UnityEngine;

    /// <summary>
    /// Parses markup into a tree of entries, driving the parser's states over the text: text,
    /// &lt;br&gt;, &lt;style:Name&gt; up to its close tag, unary tags (&lt;image:Name&gt;,
    /// &lt;space:N&gt;, &lt;name/&gt;) and other tags. Also holds the styles and images that
    /// formatted text names, filled from the static data.
    /// </summary>
    public class FormatParser
    {
        private static readonly Dictionary<string, Flash.Style> _predefinedStyles = new Dictionary<string, Flash.Style>();
        private static readonly Dictionary<string, Texture2D> _predefinedImages = new Dictionary<string, Texture2D>();

        /// <summary>
        /// Text styles by name.
        /// </summary>
        public static Dictionary<string, Flash.Style> PredefinedStyles
        {
            get { return _predefinedStyles; }
        }

        /// <summary>
        /// Images by name.
        /// </summary>
        public static Dictionary<string, Texture2D> PredefinedImages
        {
            get { return _predefinedImages; }
        }

        /// <summary>
        /// The root entry of the markup's tree. A tag's entry holds the text between its angle
        /// brackets; a '&lt;' with no '&gt;' after it is text.
        /// </summary>
        internal static Entry Parse(string markup)
        {
            StateContext context = new StateContext();
            TextState textState = new TextState(context);
            bool inText = false;
            int position = 0;
            while (position < markup.Length)
            {
                int end = markup[position] == '<' ? markup.IndexOf('>', position) : -1;
                if (end < 0)
                {
                    if (!inText)
                    {
                        textState.Enter();
                        inText = true;
                    }
                    textState.Update(markup[position]);
                    position++;
                    continue;
                }

                if (inText)
                {
                    textState.Leave();
                    inText = false;
                }
                string tag = markup.Substring(position + 1, end - position - 1).Trim();
                IState tagState = CreateTagState(tag, context);
                tagState.Enter();
                foreach (char ch in tag)
                {
                    tagState.Update(ch);
                }
                tagState.Leave();
                position = end + 1;
            }
            if (inText)
            {
                textState.Leave();
            }
            return context.RootEntry;
        }

        /// <summary>
        /// The tag's name, lower case: "style" of "style:title", "br" of "br/".
        /// </summary>
        internal static string TagName(string tag)
        {
            int end = tag.IndexOfAny(new[] { ':', ' ', '/' }, tag.StartsWith("/") ? 1 : 0);
            return (end < 0 ? tag : tag.Substring(0, end)).Trim('/').ToLowerInvariant();
        }

        /// <summary>
        /// The tag's argument, after its colon up to a space: "TTline" of "image:TTline fit=off";
        /// empty without one.
        /// </summary>
        internal static string TagArgument(string tag)
        {
            int colon = tag.IndexOf(':');
            string argument = colon < 0 ? string.Empty : tag.Substring(colon + 1).Trim();
            int space = argument.IndexOf(' ');
            return space < 0 ? argument : argument.Substring(0, space);
        }

        private static IState CreateTagState(string tag, StateContext context)
        {
            if (tag.StartsWith("/"))
            {
                return new CloseTagState(context);
            }
            string name = TagName(tag);
            if (name == "br")
            {
                return new BrTagState(context);
            }
            if (name == "style")
            {
                return new FormattingTagState(context);
            }
            if (name == "image" || name == "space" || tag.EndsWith("/"))
            {
                return new UnaryTagState(context);
            }
            return new TagState(context);
        }
    }
}
