/*
 * Holds a template category's id and name, both set through the constructor and kept in the two
 * backing fields below.
 */
namespace GARTATRO.Models
{
    /// <summary>
    /// A category of ticket templates (htbltemplatecategories).
    /// </summary>
    public class TemplateCategory
    {
        private int _TemplateCatergoryID;
        private string _Name;

        public TemplateCategory(int templateCategoryId, string name)
        {
            TemplateCatergoryID = templateCategoryId;
            Name = name;
        }

        public int TemplateCatergoryID
        {
            get { return _TemplateCatergoryID; }
            set { _TemplateCatergoryID = value; }
        }
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        /// <summary>
        /// Both values are an int and a string, so the copy holds nothing that can be changed
        /// through it to affect the original.
        /// </summary>
        public TemplateCategory Clone()
        {
            return new TemplateCategory(TemplateCatergoryID, Name);
        }
    }
}
