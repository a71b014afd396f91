/*
 * Describes one selectable value of a custom field, with a name, two colour strings, a visibility
 * flag and a map of linked custom fields keyed by int. The two constructors differ only in whether
 * the linked-field map is given, and Clone copies every value into a new instance.
 */
using System.Collections.Generic;

namespace GARTATRO.Models
{
    public class CustomFieldValue
    {
        private int customFieldValueId;
        private string name;
        private string color1;
        private string color2;
        private bool visible;
        private Dictionary<int, HDCustomField> linkedFields;

        public CustomFieldValue(int customFieldValueId, string name, string color1, string color2,
            bool visible, Dictionary<int, HDCustomField> linkedFields)
        {
            this.CustomFieldValueID = customFieldValueId;
            this.Name = name;
            this.Color1 = color1;
            this.Color2 = color2;
            this.Visible = visible;
            this.LinkedFields = linkedFields;
        }

        /// <summary>
        /// Leaves the linked-field map null, so LinkedFields returns null until it is set.
        /// </summary>
        public CustomFieldValue(int customFieldValueId, string name, string color1, string color2,
            bool visible)
        {
            this.CustomFieldValueID = customFieldValueId;
            this.Name = name;
            this.Color1 = color1;
            this.Color2 = color2;
            this.Visible = visible;
        }

        public int CustomFieldValueID
        {
            get { return this.customFieldValueId; }
            set { this.customFieldValueId = value; }
        }

        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        /// <summary>
        /// Color1 and Color2 are kept as plain strings; nothing here checks their format.
        /// </summary>
        public string Color1
        {
            get { return this.color1; }
            set { this.color1 = value; }
        }

        public string Color2
        {
            get { return this.color2; }
            set { this.color2 = value; }
        }

        public bool Visible
        {
            get { return this.visible; }
            set { this.visible = value; }
        }

        public Dictionary<int, HDCustomField> LinkedFields
        {
            get { return this.linkedFields; }
            set { this.linkedFields = value; }
        }

        public CustomFieldValue Clone()
        {
            // The clone shares the same LinkedFields dictionary, or null, with the original, so
            // changes to that map's entries show in both.
            return new CustomFieldValue(this.CustomFieldValueID, this.Name, this.Color1, this.Color2, this.Visible, this.LinkedFields);
        }
    }
}
