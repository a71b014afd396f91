/*
 * Translates interface texts through a Hashtable kept in Application["Translations"], keyed by
 * lower-cased source text, where each Translation holds one string per language id.
 * ExceptLanguageCodes fills that table from the tab-separated lang_<code>.cfg files under ~/lang.
 * It treats the language stored under key 1 in the cached language collection as the source of
 * keys and extends or prunes the other files to match. Do picks the request's language from the
 * session user, a cookie or English, registers unseen texts on the fly, and substitutes %1, %2
 * placeholders. Both methods expect Application["Translations"] to already hold a Hashtable.
 */
namespace GARTATRO {
    using GARTATRO.Controllers;
    using GARTATRO.Enums;
    using GARTATRO.Models;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Web;

    public static class Tr
    {
        /// <summary>
        /// Runs the params overload, then, when javaScriptStringEncode is true, escapes the result
        /// for use inside a JavaScript string literal. Because parameterValues is an object[], the
        /// inner call binds to the two-argument overload rather than back to this one.
        /// </summary>
        public static string Do(string text, bool javaScriptStringEncode = false, params object[] parameterValues)
        {
            string str = Do(text, parameterValues);

            if (!javaScriptStringEncode)
            {
                return str;
            }

            return HttpUtility.JavaScriptStringEncode(str);
        }

        public static string Do(string text, params object[] parameterValues)
        {
            HttpContext current = HttpContext.Current;
            string str;

            // Language comes from the session user first, then from the integer stored under
            // "language" in the UserSettings cookie, else English. A cookie value that is not an
            // integer makes int.Parse throw. User.Current can throw LogoutException when the
            // cached user is gone and the request is unauthenticated.
            Language language;
            if (HttpContext.Current.Session != null && HttpContext.Current.Session["webuser"] != null)
            {
                language = User.Current().Lang;
            }
            else if (current != null && current.Request.Cookies["UserSettings"] != null)
            {
                language = (GARTATRO.Enums.Language)int.Parse(current.Request.Cookies["UserSettings"]["language"]);
            }
            else
            {
                language = Language.Eng;
            }
            // Tabs and line breaks are removed because the .cfg files use a tab as the field
            // separator and one line per entry. The key is lower-cased so lookups ignore case.
            text = StripSpecialCharacters(text);
            //If the text is not found in the word list, we add it to the language file
            string key = text.ToLower();
            // An unknown text becomes a new entry whose every language slot holds the text itself,
            // so the first call for it returns it unchanged.
            if (!((Hashtable)HttpContext.Current.Application["Translations"]).ContainsKey(key))
            {
                //loading the collection of languages from the cache
                Dictionary<int, LanguageModel> collection = (Dictionary<int, LanguageModel>)CacheController.GetFromCache(CacheItem.Languages);

                //Locking the application state to prevent any other threads from changing it while we work with it.
                current.Application.Lock();

                Hashtable hashtable = (Hashtable)HttpContext.Current.Application["Translations"];
                object translation = (object)new Tr.Translation() { 
                    Key = text
                };
                
                hashtable[key] = translation;

                //storing the text for every language
                foreach (KeyValuePair<int, LanguageModel> pair in collection)
                {
                    ((Tr.Translation)((Hashtable)HttpContext.Current.Application["Translations"])[key]).Trans[pair.Value.Id] = text;
                    // With AddLanguage set to "1", each language file gets a line key<TAB>text for
                    // language id 1 and key<TAB> for every other language, leaving an empty
                    // translation to fill in.
                    if (current.Application["AddLanguage"].ToString() == "1")
                    {
                        using (StreamWriter writer = new StreamWriter(current.Server.MapPath("~/lang/") + string.Format("/lang_{0}.cfg", pair.Value.Code), true, Encoding.UTF8))
                        {
                            writer.WriteLine(key + "\t" + (pair.Value.Id == 1 ? text : ""));
                            writer.Close();
                        }
                    }
                }
                
                //Unblocking.
                current.Application.UnLock();
            }
            // The enum's numeric value indexes Trans. An empty slot falls back to the English
            // slot. If that is empty too, the stripped input text is returned below without any
            // substitution.
            str = ((Tr.Translation)((Hashtable)HttpContext.Current.Application["Translations"])[key]).Trans[Convert.ToInt32(language)];
            if (string.IsNullOrEmpty(str))
            {
                str = ((Tr.Translation)((Hashtable)HttpContext.Current.Application["Translations"])[key]).Trans[Convert.ToInt32(Language.Eng)];
            }
            // Placeholders are 1-based. For "%1 of %2" with values 3 and 10, the loop replaces %1
            // and then %2, giving "3 of 10". Each value goes through ToString, so a null value
            // throws.
            for (int i = 0; i < parameterValues.Count<object>(); i++)
            {
                int num2 = i + 1;
                str = Strings.Replace(str, "%" + num2, parameterValues[i].ToString());
            }
            if (string.IsNullOrEmpty(str))
            {
                str = text;
            }

            // When TextToXX is "1", every string returned by Do is replaced by the same fixed run
            // of X characters, whatever the language.
            if (current.Application["TextToXX"].ToString() == "1")
            {
                return "XXXXXXXXXX";
            }
            return str;
        }

        /// <summary>
        /// The source language's file is read first and defines the keys. Each key not yet in the
        /// table is added and listed in sourcesList, and its second field becomes that language's
        /// text. Every other language file then fills its slot only for keys already in the table,
        /// and its lines are pruned to the keys in sourcesList.
        /// </summary>
        internal static void ExceptLanguageCodes()
        {
            List<string> sourcesList = new List<string>();
            HttpContext current = HttpContext.Current;
            Hashtable hashtable = (Hashtable)HttpContext.Current.Application["Translations"];
            if (!Directory.Exists(current.Server.MapPath("~/lang")))
            {
                Directory.CreateDirectory(current.Server.MapPath("~/lang"));
            }
            string text, fileName;
            Dictionary<int, LanguageModel> collection = (Dictionary<int, LanguageModel>)CacheController.GetFromCache(CacheItem.Languages);
            LanguageModel model = collection[1];
            fileName = string.Format("/lang_{0}.cfg", model.Code);
            string path = current.Server.MapPath("~/lang/") + fileName;
            // A missing source file is created empty so the reader below has something to open.
            if (!File.Exists(path))
            {
                File.Create(path).Close();
            }
            string[] strArray;
            using (StreamReader reader = new StreamReader(path, Encoding.UTF8))
            {
                while ((text = reader.ReadLine()) != null)
                {
                    strArray = text.Split(new char[] { '\t' });
                    // Lines with an empty first field, such as blank lines, are skipped. A line
                    // without a tab yields an empty translation.
                    if (ExtensionMethods.HasItems<string>(strArray) && !string.IsNullOrEmpty(strArray[0]))
                    {
                        string originalString = strArray[0], str2 = string.Empty;
                        if (strArray.Length > 1)
                        {
                            str2 = strArray[1];
                        }
                        // A key repeated in the source file is listed only once, and its last
                        // occurrence sets the text.
                        if (!hashtable.ContainsKey(strArray[0]))
                        {
                            hashtable[strArray[0]] = (object)new Translation { Key = originalString };
                            sourcesList.Add(originalString);
                        }
                        ((Tr.Translation)hashtable[strArray[0]]).Trans[model.Id] = str2;
                    }
                }
                reader.Close();
            }
            // Only keys first seen in this pass are in sourcesList, and the pruning step drops
            // every line whose key is not listed. A key that was already in the table before this
            // call therefore loses its line.
            AddLineToTheFileDependingOnTheSource(path, sourcesList);
            foreach (LanguageModel model2 in collection.Values)
            {
                fileName = string.Format("/lang_{0}.cfg", model2.Code);
                path = current.Server.MapPath("~/lang/") + fileName;
                // A supported language without a file is seeded with every key now in the table
                // and blank translations, but only when lang_ENG.cfg exists. Otherwise it starts
                // as an empty file.
                if (model2.Supported && !File.Exists(path))
                {
                    if (File.Exists(current.Server.MapPath("~/lang/lang_ENG.cfg")))
                    {
                        ExceptLanguageCodes(model2.Code);
                    }
                    else
                    {
                        File.Create(path).Close();
                    }
                }
                if (File.Exists(path))
                {
                    List<string> translationList = new List<string>();
                    using (StreamReader reader2 = new StreamReader(path, Encoding.UTF8))
                    {
                        while ((text = reader2.ReadLine()) != null)
                        {
                            strArray = text.Split(new char[] { '\t' });
                            if (ExtensionMethods.HasItems<string>(strArray) && !string.IsNullOrEmpty(strArray[0]))
                            {
                                string key = strArray[0];
                                string str4 = string.Empty;
                                if (strArray.Length > 1)
                                {
                                    str4 = strArray[1];
                                }
                                // Keys unknown to the source language leave the table untouched,
                                // but they still count as present in this file.
                                if (hashtable.ContainsKey(strArray[0]))
                                {
                                    ((Tr.Translation)hashtable[strArray[0]]).Trans[model2.Id] = str4;
                                }
                                if (!translationList.Contains(key))
                                {
                                    translationList.Add(key);
                                }
                            }
                        }
                        reader2.Close();
                    }
                    // With AddLanguage on, source keys missing from this file are appended with an
                    // empty translation. The file is then pruned to one line per source key.
                    if (current.Application["AddLanguage"].ToString() == "1")
                    {
                        using (StreamWriter writer = File.AppendText(path))
                        {
                            foreach (string str5 in sourcesList)
                            {
                                if (!translationList.Contains(str5))
                                {
                                    writer.WriteLine(str5 + "\t");
                                }
                            }
                        }
                        AddLineToTheFileDependingOnTheSource(path, sourcesList);
                    }
                }
            }
        }

        /// <summary>
        /// Opens the file in append mode once for each key and writes key&lt;TAB&gt; lines. The
        /// order follows the Hashtable's own enumeration.
        /// </summary>
        private static void ExceptLanguageCodes(string code)
        {
            Hashtable hashtable = (Hashtable)HttpContext.Current.Application["Translations"];
            foreach (object obj2 in hashtable.Keys)
            {
                using (StreamWriter writer = new StreamWriter(HttpContext.Current.Server.MapPath("~/lang/") + string.Format("/lang_{0}.cfg", code), true, Encoding.UTF8))
                {
                    writer.WriteLine(obj2 + "\t");
                    writer.Close();
                }
            }
        }

        private static string StripSpecialCharacters(string s)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(s);
            builder.Replace("\t", "");
            builder.Replace("\r", "");
            builder.Replace("\n", "");
            return builder.ToString();
        }

        /// <summary>
        /// Rewrites the file so that each key in sources keeps at most one line and lines with any
        /// other key are removed. Among duplicates the first line wins, unless it has a blank
        /// translation and a later one does not. Example with sources {hello, bye}: the lines
        /// "hello&lt;TAB&gt;", "hello&lt;TAB&gt;Hi", "bye&lt;TAB&gt;x" and "old&lt;TAB&gt;y" mark
        /// indexes 0 and 3, leaving "hello&lt;TAB&gt;Hi" and "bye&lt;TAB&gt;x".
        /// </summary>
        private static void AddLineToTheFileDependingOnTheSource(string path, List<string> sources)
        {
            int num;
            string s;
            List<string> list = File.ReadAllLines(path, Encoding.UTF8).ToList<string>();
            // dictionary maps a key to an anonymous {value, index} for the line currently kept.
            // list2 collects the indexes to delete, each index at most once.
            Dictionary<string, object> dictionary = new Dictionary<string, object>();

            List<int> list2 = new List<int>();
            List<string> lines = new List<string>(list);
            for (num = 0; num < lines.Count; num++)
            {
                string newLine = lines[num];
                s = newLine.Split(new char[] { '\t' })[0];
                if (sources.Contains(s))
                {
                    string str3 = "";
                    if (newLine.Split(new char[] { '\t' }).Length > 1)
                    {
                        str3 = newLine.Split(new char[] { '\t' })[1];

                        if (dictionary.ContainsKey(s))
                        {
                            str3 = newLine.Split(new char[] { '\t' })[1];
                            try
                            {
                                // existing is read through dynamic because the stored values are
                                // anonymous objects. If that access fails, the error is logged and
                                // the current line stays.
                                dynamic existing = dictionary[s];
                                if (!string.IsNullOrWhiteSpace(StripSpecialCharacters(str3)) && string.IsNullOrWhiteSpace(StripSpecialCharacters(existing.value)))
                                {
                                    list2.Add(existing.index);
                                    dictionary[s] = new {
                                        value = str3,
                                        index = num
                                    };
                                }
                                else
                                {
                                    list2.Add(num);
                                }
                                continue;
                            }
                            catch (Exception exception)
                            {
                                ErrorLogging.LogToFile(exception, "Translation: adding index to delete.");
                                continue;
                            }
                        }

                        dictionary[s] = new { 
                            value = str3,
                            index = num
                        };
                        continue;
                    }
                    if (dictionary.ContainsKey(s))
                    {
                        list2.Add(num);
                        continue;
                    }
                    dictionary[s] = new { 
                        value = str3,
                        index = num
                    };
                    continue;
                }
                list2.Add(num);
            }

            //se sparirali neki source tekstovi, oni se brisu iz tog .cfg fajla
            list2.Sort((b,d) => b.CompareTo(d) * -1);
            
            // Indexes are removed from highest to lowest so that each removal leaves the positions
            // of the remaining targets unchanged.
            foreach (int num3 in list2)
            {
                list.RemoveRange(num3, 1);
            }
            File.WriteAllLines(path, list, Encoding.UTF8);
        }

        public class Translation
        {
            public string Key;
            /// <summary>
            /// The array has one more slot than Language has names, so with 3 names indexes 0 to 3
            /// are valid. Any language id outside that range throws on access.
            /// </summary>
            public string[] Trans = new string[Enum.GetNames(typeof(Language)).Length + 1];
        }
    }
}
