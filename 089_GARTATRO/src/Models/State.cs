using System.Collections.Generic;
using GARTATRO.Enums;

namespace GARTATRO.Models
{
    /// <summary>
    /// A ticket state (htblticketstates) with its colour, description, replacement state for
    /// users and translated names.
    /// </summary>
    public class State
    {
        private int _StateID;
        private string _StateName;
        private string _Color;
        private string _Description;
        private int _ReplacementID;
        private bool _IsDefault;
        private Dictionary<Language, string> _NameTranslations;

        public State(int stateId, string stateName, string color, string description, int replacementId, bool isDefault, Dictionary<Language, string> nameTranslations)
        {
            StateID = stateId;
            StateName = stateName;
            Color = color;
            Description = description;
            ReplacementID = replacementId;
            IsDefault = isDefault;
            NameTranslations = nameTranslations;
        }

        public int StateID
        {
            get { return _StateID; }
            set { _StateID = value; }
        }
        public string StateName
        {
            get { return _StateName; }
            set { _StateName = value; }
        }
        public string Color
        {
            get { return _Color; }
            set { _Color = value; }
        }
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
        public int ReplacementID
        {
            get { return _ReplacementID; }
            set { _ReplacementID = value; }
        }
        public bool IsDefault
        {
            get { return _IsDefault; }
            set { _IsDefault = value; }
        }
        public Dictionary<Language, string> NameTranslations
        {
            get { return _NameTranslations; }
            set { _NameTranslations = value; }
        }

        /// <summary>
        /// NameTranslations is shared with the original, not copied.
        /// </summary>
        public State Clone()
        {
            return new State(StateID, StateName, Color, Description, ReplacementID, IsDefault, NameTranslations);
        }

        /// <summary>
        /// Falls back to StateName when there is no translation for the language. When lang is
        /// omitted, the current user's language is used.
        /// </summary>
        public string GetNameTranslation(Language? lang = null)
        {
            Language actualLang = (lang ?? User.Current().Lang);
            if (NameTranslations.ContainsKey(actualLang))
                return NameTranslations[actualLang];
            return this.StateName;
        }
    }
}
