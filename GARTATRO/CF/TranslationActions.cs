/*
 * Handles one translations request chosen by the action value. It writes either a JSON list of
 * translations or a JSON status object to the response. Every action first resolves the code to a
 * known language through Language, which throws a CustomException for an unknown code, so a bad
 * code changes nothing. The changing actions write a configuration log line. Saving a translation
 * rewrites that language's file and then the matching entry of the application-wide Translations
 * table under the application lock.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using GARTATRO.Controllers;
using GARTATRO.Exceptions;
using GARTATRO.Models;
using GARTATRO.WS.Exclude;
using Newtonsoft.Json;
using GARTATRO.Enums;

namespace GARTATRO.CF
{
    /// <summary>
    /// ~/configuration/Translations/TranslationsActions.aspx, on TranslationController: "getlanguage" gives the
    /// translations of a language (JSON rows Key, Value, Translation), "updatelanguage" enables or disables a
    /// language, "defaultlanguage" makes it the default, and "savetranslation" stores the translation of one key
    /// in the language file (~/lang/lang_CODE.cfg, "key TAB translation") and in the loaded translations.
    /// </summary>
    public static class TranslationActions
    {
        public static void Load(Object sender, EventArgs e)
        {
            var context = HttpContext.Current;
            var response = new JsReturnObject();

            try
            {
                string code = context.Request["code"];
                // getlanguage returns before the final write, so its response holds only the
                // translations array and no status object.
                switch (context.Request["action"])
                {
                    case "getlanguage":
                        Language(code);
                        context.Response.ContentType = "application/json";
                        context.Response.Write(JsonConvert.SerializeObject(TranslationController.GetTranslationsByLanguage(code)));
                        return;
                    case "updatelanguage":
                        Language(code);
                        TranslationController.UpdateLanguage(code, context.Request["enabled"]);
                        ConfigLog.Write((int)ChangeType.updated, "Altered language '" + code + "'. (Translations)", User.Current());
                        break;
                    case "defaultlanguage":
                        Language(code);
                        TranslationController.UpdateDefaultLanguage(code);
                        ConfigLog.Write((int)ChangeType.updated, "Altered the default language to '" + code + "'. (Translations)", User.Current());
                        break;
                    case "savetranslation":
                        // The key arrives URL-encoded and is decoded here. A missing key or value
                        // becomes an empty string, and savetranslation then rejects an empty key.
                        savetranslation(Language(code), HttpUtility.UrlDecode(context.Request["key"] ?? ""), context.Request["value"] ?? "");
                        break;
                    default:
                        throw new CustomException("Unknown action.");
                }
            }
            catch (Exception ex)
            {
                // Only unexpected exceptions are logged to file; a CustomException carries a
                // message for the user and goes straight into Emsg. The exact type is compared, so
                // a class derived from CustomException is logged too.
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
                response.Error = true;
                response.Emsg = ex.Message;
            }

            // Reached after every action except getlanguage. Error stays false on success.
            context.Response.Write(response.GetJson());
        }

        /// <summary>The language with this code, or an error for an unknown code.</summary>
        private static LanguageModel Language(string code)
        {
            // The code is matched case-insensitively, so "EN" and "en" find the same language. If
            // two codes match, the first in the dictionary's enumeration wins.
            LanguageModel language = TranslationController.GetAllLanguages().Values.FirstOrDefault(l => string.Equals(l.Code, code, StringComparison.OrdinalIgnoreCase));
            if (language == null)
            {
                throw new CustomException("Unknown language.");
            }
            return language;
        }

        private static void savetranslation(LanguageModel language, string key, string value)
        {
            var context = HttpContext.Current;
            // Tabs and line breaks are removed because the file holds one key per line, with a tab
            // between key and translation. A value such as "a\tb" would otherwise split the line
            // and be read back wrongly.
            key = key.Replace("\t", "").Replace("\r", "").Replace("\n", "");
            value = value.Replace("\t", "").Replace("\r", "").Replace("\n", "");
            var translations = (Hashtable)context.Application["Translations"];
            // Only keys already in the loaded Translations table can be saved, so a request cannot
            // add an unknown key to the file.
            if (key == "" || !translations.ContainsKey(key))
            {
                throw new CustomException("Unknown translation key.");
            }

            // Rewrite the key's line of the language file, or add it
            string path = context.Server.MapPath("~/lang/") + string.Format("/lang_{0}.cfg", language.Code);
            var lines = File.Exists(path) ? File.ReadAllLines(path, Encoding.UTF8).ToList() : new List<string>();
            // A line matches when its text before the first tab equals the key. If the key appears
            // on more than one line, only the first line is replaced.
            int index = lines.FindIndex(l => l.Split('\t')[0] == key);
            if (index >= 0)
            {
                lines[index] = key + "\t" + value;
            }
            else
            {
                lines.Add(key + "\t" + value);
            }
            // The whole file is rewritten with the new or changed line, in UTF-8.
            File.WriteAllLines(path, lines, Encoding.UTF8);

            // The in-memory translation changes only after the file write has succeeded; if the
            // write throws, memory is left as it was.
            context.Application.Lock();
            ((Tr.Translation)translations[key]).Trans[language.Id] = value;
            context.Application.UnLock();

            ConfigLog.Write((int)ChangeType.updated, "Altered translation '" + key + "' of language '" + language.Code + "'. (Translations)", User.Current());
        }
    }
}
