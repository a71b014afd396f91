using System.Collections.Generic;
using GARTATRO.Enums;

namespace GARTATRO.Models
{
    /// <summary>
    /// A helpdesk keyboard shortcut (htblshortcuts): key code, key text and the translated effect.
    /// </summary>
    public class HDShortcut
    {
        private int _ShortcutID;
        private int _Code;
        private string _Key;
        private string _Effect;
        private Dictionary<Language, string> _EffectTranslations;

        public HDShortcut(int shortcutId, int code, string key, string effect, Dictionary<Language, string> effectTranslations)
        {
            ShortcutID = shortcutId;
            Code = code;
            Key = key;
            Effect = effect;
            EffectTranslations = effectTranslations;
        }

        public int ShortcutID
        {
            get { return _ShortcutID; }
            set { _ShortcutID = value; }
        }
        public int Code
        {
            get { return _Code; }
            set { _Code = value; }
        }
        public string Key
        {
            get { return _Key; }
            set { _Key = value; }
        }
        public string Effect
        {
            get { return _Effect; }
            set { _Effect = value; }
        }
        public Dictionary<Language, string> EffectTranslations
        {
            get { return _EffectTranslations; }
            set { _EffectTranslations = value; }
        }

        /// <summary>
        /// EffectTranslations is shared with the original, not copied.
        /// </summary>
        public HDShortcut Clone()
        {
            return new HDShortcut(ShortcutID, Code, Key, Effect, EffectTranslations);
        }

        /// <summary>
        /// Falls back to Effect when there is no translation for the language. When lang is
        /// omitted, the current user's language is used.
        /// </summary>
        public string GetEffectTranslation(Language? lang = null)
        {
            Language actualLang = (lang ?? User.Current().Lang);
            if (EffectTranslations.ContainsKey(actualLang))
                return EffectTranslations[actualLang];
            return this.Effect;
        }
    }
}
