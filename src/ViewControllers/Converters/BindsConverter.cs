using System.Collections.Generic;
using CastleTypes;
using ViewModel.Entities;

namespace ViewControllers.Converters
{
    /// <summary>
    /// Fills a key binding from the static description of its command. Categories are shown in
    /// the order they first appear in the descriptions; a command without a description is not
    /// shown.
    /// </summary>
    public class BindsConverter
    {
        private readonly Dictionary<string, BindDescription> _descriptions = new Dictionary<string, BindDescription>();
        private readonly Dictionary<string, BindCategory> _categories = new Dictionary<string, BindCategory>();

        public BindsConverter(List<BindDescription> binds)
        {
            foreach (BindDescription bind in binds)
            {
                _descriptions[bind.command] = bind;
                if (!_categories.ContainsKey(bind.category))
                    _categories[bind.category] = new BindCategory { Index = _categories.Count, Description = bind.category };
            }
        }

        public void FillBind(Bind bind, BindDescription command)
        {
            BindDescription description;
            if (!_descriptions.TryGetValue(command.command, out description))
            {
                bind.Visible = false;
                return;
            }
            bind.Name = description.caption;
            bind.Category = _categories[description.category];
        }
    }
}
