using System.Collections.Generic;
using GARTATRO.Enums;
using Newtonsoft.Json;

namespace GARTATRO.Models
{
    /// <summary>
    /// A ticket state (htblticketstates) with its colour, description, replacement state for
    /// users and translated names.
    /// </summary>
    public class State
    {
        private int _StateID;
        private string _Name;
        private string _Color;
        private string _Description;
        private int _ReplacementID;
        private bool _IsDefault;
        private bool _TrackAsWork;
        private Dictionary<Language, string> _NameTranslations;

        public State(int stateId, string stateName, string color, string description, int replacementId, bool isDefault, bool trackAsWork, Dictionary<Language, string> nameTranslations)
        {
            StateID = stateId;
            Name = stateName;
            Color = color;
            Description = description;
            ReplacementID = replacementId;
            IsDefault = isDefault;
            TrackAsWork = trackAsWork;
            NameTranslations = nameTranslations;
        }

        public int StateID
        {
            get { return _StateID; }
            set { _StateID = value; }
        }
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        /// <summary>
        /// Same as Name.
        /// </summary>
        [JsonIgnore]
        public string StateName
        {
            get { return Name; }
            set { Name = value; }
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
        /// <summary>
        /// Time in this state counts as work (htblticketstates.trackaswork).
        /// </summary>
        public bool TrackAsWork
        {
            get { return _TrackAsWork; }
            set { _TrackAsWork = value; }
        }
        /// <summary>
        /// A state that users see as another state (it has a replacement) is internal.
        /// </summary>
        [JsonIgnore]
        public bool Internal
        {
            get { return ReplacementID != 0; }
        }
        /// <summary>
        /// htblticketstates has no active flag: every state in it is in use, so this is "1".
        /// </summary>
        [JsonIgnore]
        public string Active
        {
            get { return "1"; }
        }
        /// <summary>
        /// State 1 is the closed state; a state whose time does not count as work is suspended.
        /// </summary>
        [JsonIgnore]
        public EStateTypes Type
        {
            get { return StateID == 1 ? EStateTypes.Closed : (!TrackAsWork ? EStateTypes.Suspended : EStateTypes.Open); }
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
            return new State(StateID, Name, Color, Description, ReplacementID, IsDefault, TrackAsWork, NameTranslations);
        }

        /// <summary>
        /// Falls back to Name when there is no translation for the language. When lang is
        /// omitted, the current user's language is used.
        /// </summary>
        public string GetNameTranslation(Language? lang = null)
        {
            Language actualLang = (lang ?? User.Current().Lang);
            if (NameTranslations.ContainsKey(actualLang))
                return NameTranslations[actualLang];
            return this.Name;
        }
    }
}
