namespace ViewModel.Entities
{
    /// <summary>
    /// A named picture the UI's formatted texts can show.
    /// </summary>
    public class ImageStyle
    {
        public string Name { get; set; }

        /// <summary>
        /// The picture's path under the resources.
        /// </summary>
        public string ImagePath { get; set; }
    }
}
