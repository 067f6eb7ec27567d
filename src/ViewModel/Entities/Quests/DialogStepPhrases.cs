using System.Collections.Generic;

namespace ViewModel.Entities.Quests
{
    /// <summary>
    /// A dialog step of lines said at a place.
    /// </summary>
    public class DialogStepPhrases : DialogStep
    {
        public DialogStepPhrases()
        {
            Phrases = new List<Phrase>();
        }

        public string LocationName { get; set; }

        public string BackImage { get; set; }

        public List<Phrase> Phrases { get; private set; }
    }
}
