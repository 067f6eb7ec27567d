/*
 * Text-field model contract: plain text is set with a font, size and style, formatted text is set
 * as a whole, and Metrics lists are exposed, with the formatted ones grouped under an object key.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Flash
{
    internal interface IModel_TextField
    {
        string GetText();
        void SetText(string text, Font font, int fontSize, FontStyle fontStyle);
        FormatedText GetFormatedText();
        void SetFormatedText(FormatedText formatedText);

        List<Metrics> CharSet { get; }
        List<KeyValuePair<object, List<Metrics>>> FormatedCharSet { get; }
    }
}
