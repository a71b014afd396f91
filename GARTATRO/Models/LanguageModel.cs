namespace GARTATRO.Models
{
    /// <summary>
    /// A language of the interface (tsysLanguages).
    /// </summary>
    public class LanguageModel
    {
        public int Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string EnglishName { get; set; }
        public bool Enabled { get; set; }
        public bool Supported { get; set; }
    }
}
