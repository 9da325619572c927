/*
 * One language's name, links and description for an item.
 */
using Raw = SelreVik.ModStation.Configuration.Model.Raw;

namespace SelreVik.ModStation.Configuration.Model
{
    public class Localization
    {
        public string Name { get; set; }
        
        public string Url { get; set; }
        
        public string Movie { get; set; }

        public string Preview { get; set; }
        
        public string Description { get; set; }

        public Localization Clone()
        {
            // A member-wise copy is independent here, because every field is a string.
            return (Localization) MemberwiseClone();
        }

        public Localization Copy()
        {
            // Keeps Name and Description and clears Url, Movie and Preview.
            return new Localization()
            {
                Name = Name,
                Url = null,
                Movie = null,
                Preview = null,
                Description = Description
            };
        }
    }
}
