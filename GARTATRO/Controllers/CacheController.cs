/*
 * Keeps lookup collections such as ticket types, states, priorities, teams, agents and clients in
 * the ASP.NET HttpRuntime cache, each under the key CacheKeys.GetKey returns for its CacheItem
 * value. FillCache reloads whole entries from their controllers, and UpdateCacheItem and
 * DeleteCacheItem store whatever a controller's update or delete call returns. GetItemFromCache
 * reads one field of one record for display and fills a missing entry on demand. Every write here
 * goes through SetCacheItem. Many types are written only while holding a lock object that is
 * itself read from the cache under a separate _lock key, so those lock entries must be present
 * before any writer runs for that type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Caching;

using GARTATRO.Models;
using GARTATRO.Enums;
using GARTATRO.Exceptions;

namespace GARTATRO.Controllers
{
    /// <summary>
    /// Holds no fields of its own. All shared state lives in HttpRuntime.Cache, one store for the
    /// whole application, so entries written here are seen by every request, and concurrent
    /// requests can read and write the same keys.
    /// </summary>
    public class CacheController
    {
        /// <summary>
        /// Loads each requested item from its controller and stores it. A failure on one item is
        /// logged and the loop moves on to the next, so a partial list still gets filled.
        /// cachedSubResults is only passed on to AgentController.LoadAgentsWithTeams.
        /// </summary>
        public static void FillCache(List<CacheItem> keys, bool cachedSubResults = true)
        {
            // The outer try catches what the per-item handler cannot: a failure while preloading
            // Languages, or a failure of the foreach itself, such as keys being null or the list
            // being changed while it is enumerated.
            try
            {
                // Languages is loaded before any requested item whenever its entry is missing, so
                // it is present even when keys does not name it. If keys also contains Languages,
                // it is loaded again in the loop below.
                if(HttpRuntime.Cache[CacheKeys.GetKey(CacheItem.Languages)] == null)
                    SetCacheItem(CacheItem.Languages, TranslationController.GetAllLanguages());

                // Items are processed in list order, and a repeated item is reloaded each time it
                // appears. An empty list only does the Languages check above.
                foreach (CacheItem item in keys)
                {
                    // The per-item catch takes exceptions that escape a case. One is a null lock
                    // object, since lock on null throws ArgumentNullException. Another is any
                    // failure in the cases that call their controller without an inner try. These
                    // are logged without a tag, and the cache entry for that item is left as it
                    // was.
                    try
                    {
                        // CacheItem values with no case here, including the _lock keys themselves,
                        // match nothing and are skipped without logging.
                        switch (item)
                        {
                            // Each locked case keeps the same order: take the type's lock, seed an
                            // empty dictionary if the entry is absent, then replace it with the
                            // controller's result. The seed means a throwing controller leaves an
                            // empty dictionary rather than null. GetItemFromCache then answers ""
                            // for any id instead of filling again.
                            case CacheItem.TicketType:
                                // UpdateCacheItem and DeleteCacheItem lock on the same cached
                                // object for ticket types, so this reload waits for them and
                                // blocks them. That holds only while the TicketTypes_lock entry
                                // keeps returning the same instance, because the object is fetched
                                // from the cache on every call.
                                lock (GetFromCache(CacheItem.TicketTypes_lock))
                                {
                                    // When the entry already exists it is not cleared, so readers
                                    // keep seeing the previous content until the load below
                                    // succeeds. A failing load therefore leaves the last loaded
                                    // data in place.
                                    if (HttpRuntime.Cache[CacheKeys.GetKey(CacheItem.TicketType)] == null)
                                        SetCacheItem(CacheItem.TicketType, new Dictionary<int, TicketType>());

                                    // This inner try stops a failing load from reaching the
                                    // per-item catch, so the error is logged with its own tag
                                    // instead of untagged. The lock is released either way when
                                    // the block ends.
                                    try
                                    {
                                        // The controller's result replaces the whole entry through
                                        // SetCacheItem. It is not merged with the seed or with
                                        // earlier content.
                                        SetCacheItem(CacheItem.TicketType, TicketTypeController.GetTicketTypes());
                                    }
                                    catch (Exception ex)
                                    {
                                        // The test compares exact types, so only an exception
                                        // whose type is exactly CustomException skips the log. A
                                        // subclass of CustomException is still logged.
                                        if (ex.GetType() != typeof(CustomException))
                                            ErrorLogging.LogToFile(ex, "GetTicketTypes");
                                    }
                                }
                                break;

                            // Ticket states follow the same lock, seed and reload steps under
                            // TicketStates_lock. GetItemFromCache later reads ReplacementID, Color
                            // and Name from these records.
                            case CacheItem.TicketState:
                                lock (GetFromCache(CacheItem.TicketStates_lock))
                                {
                                    if (HttpRuntime.Cache[CacheKeys.GetKey(CacheItem.TicketState)] == null)
                                        SetCacheItem(CacheItem.TicketState, new Dictionary<int, State>());

                                    try
                                    {
                                        // If LoadStates throws after the seed, the entry stays an
                                        // empty Dictionary<int, State>, which is the type
                                        // GetItemFromCache casts to.
                                        SetCacheItem(CacheItem.TicketState, StateController.LoadStates());
                                    }
                                    catch (Exception ex)
                                    {
                                        if (ex.GetType() != typeof(CustomException))
                                            ErrorLogging.LogToFile(ex, "GetStates");
                                    }
                                }
                                break;

                            // Priorities use the same steps under Priorities_lock.
                            // GetItemFromCache reads only Color and Name from them.
                            case CacheItem.Priority:
                                lock (GetFromCache(CacheItem.Priorities_lock))
                                {
                                    if (HttpRuntime.Cache[CacheKeys.GetKey(CacheItem.Priority)] == null)
                                        SetCacheItem(CacheItem.Priority, new Dictionary<int, Priority>());

                                    try
                                    {
                                        SetCacheItem(CacheItem.Priority, PriorityController.LoadPriorities());
                                    }
                                    catch (Exception ex)
                                    {
                                        if (ex.GetType() != typeof(CustomException))
                                            ErrorLogging.LogToFile(ex, "GetPriorities");
                                    }
                                }
                                break;

                            // The seed type Dictionary<int, Team> matches the cast in
                            // GetItemFromCache, so an empty seed is read without an
                            // InvalidCastException and simply finds no ids.
                            case CacheItem.Team:
                                lock (GetFromCache(CacheItem.Teams_lock))
                                {
                                    if (HttpRuntime.Cache[CacheKeys.GetKey(CacheItem.Team)] == null)
                                        SetCacheItem(CacheItem.Team, new Dictionary<int, Team>());

                                    try
                                    {
                                        SetCacheItem(CacheItem.Team, TeamController.GetTeams());
                                    }
                                    catch (Exception ex)
                                    {
                                        if (ex.GetType() != typeof(CustomException))
                                            ErrorLogging.LogToFile(ex, "GetTeams");
                                    }
                                }
                                break;

                            // The lock key is spelled Eventtypes_lock, and UpdateCacheItem and
                            // DeleteCacheItem use the same key, so all three serialize on one
                            // object for event types.
                            case CacheItem.EventType:
                                lock (GetFromCache(CacheItem.Eventtypes_lock))
                                {
                                    if (HttpRuntime.Cache[CacheKeys.GetKey(CacheItem.EventType)] == null)
                                        SetCacheItem(CacheItem.EventType, new Dictionary<int, EventType>());

                                    try
                                    {
                                        SetCacheItem(CacheItem.EventType, EventTypeController.GetEventTypesFromDB());
                                    }
                                    catch (Exception ex)
                                    {
                                        if (ex.GetType() != typeof(CustomException))
                                            ErrorLogging.LogToFile(ex, "GetEventTypes");
                                    }
                                }
                                break;

                            // For KB categories the controller's reload call supplies the entry,
                            // and a failure keeps the seed or the earlier content, as with the
                            // other locked types.
                            case CacheItem.KBCategory:
                                lock (GetFromCache(CacheItem.KBCategories_lock))
                                {
                                    if (HttpRuntime.Cache[CacheKeys.GetKey(CacheItem.KBCategory)] == null)
                                        SetCacheItem(CacheItem.KBCategory, new Dictionary<int, KBCategory>());

                                    try
                                    {
                                        SetCacheItem(CacheItem.KBCategory, KBCategoryController.ReloadAllKBCategories());
                                    }
                                    catch (Exception ex)
                                    {
                                        if (ex.GetType() != typeof(CustomException))
                                            ErrorLogging.LogToFile(ex, "GetKBCategories");
                                    }
                                }
                                break;

                            // News is filled and updated here, but GetItemFromCache has no News
                            // case, so its entries are read only by code outside this class.
                            case CacheItem.News:
                                lock (GetFromCache(CacheItem.News_lock))
                                {
                                    if (HttpRuntime.Cache[CacheKeys.GetKey(CacheItem.News)] == null)
                                        SetCacheItem(CacheItem.News, new Dictionary<int, News>());

                                    try
                                    {
                                        SetCacheItem(CacheItem.News, NewsController.LoadNews());
                                    }
                                    catch (Exception ex)
                                    {
                                        if (ex.GetType() != typeof(CustomException))
                                            ErrorLogging.LogToFile(ex, "GetNews");
                                    }
                                }
                                break;

                            // Custom fields are reloaded under HDCustomfields_lock.
                            // GetItemFromCache reads their Name and LabelText, each with its own
                            // translation call.
                            case CacheItem.HDCustomField:
                                lock (GetFromCache(CacheItem.HDCustomfields_lock))
                                {
                                    if (HttpRuntime.Cache[CacheKeys.GetKey(CacheItem.HDCustomField)] == null)
                                        SetCacheItem(CacheItem.HDCustomField, new Dictionary<int, HDCustomField>());

                                    try
                                    {
                                        SetCacheItem(CacheItem.HDCustomField, HDCustomFieldController.GetAllCustomFieldsFromDb());
                                    }
                                    catch (Exception ex)
                                    {
                                        if (ex.GetType() != typeof(CustomException))
                                            ErrorLogging.LogToFile(ex, "GetAllCustomFields");
                                    }
                                }
                                break;

							// KB articles are reloaded under KBArticles_lock, the same object
							// UpdateCacheItem and DeleteCacheItem take for KBArticle.
							case CacheItem.KBArticle:
								lock (GetFromCache(CacheItem.KBArticles_lock))
								{
									if (HttpRuntime.Cache[CacheKeys.GetKey(CacheItem.KBArticle)] == null)
										SetCacheItem(CacheItem.KBArticle, new Dictionary<int, KBArticle>());

									try
									{
										SetCacheItem(CacheItem.KBArticle, KBArticleController.ReloadAllKBArticles());
									}
									catch (Exception ex)
									{
										if (ex.GetType() != typeof(CustomException))
											ErrorLogging.LogToFile(ex, "GetKBArticles");
									}
								}
								break;

                            // Reports use HDReport_lock. GetItemFromCache reads only their Title.
                            case CacheItem.HDReport:
                                lock (GetFromCache(CacheItem.HDReport_lock))
                                {
                                    if (HttpRuntime.Cache[CacheKeys.GetKey(CacheItem.HDReport)] == null)
                                        SetCacheItem(CacheItem.HDReport, new Dictionary<int, HDReport>());
                                    try
                                    {
                                        SetCacheItem(CacheItem.HDReport, ReportController.GetReports());
                                    }
                                    catch (Exception ex)
                                    {
                                        if (ex.GetType() != typeof(CustomException))
                                            ErrorLogging.LogToFile(ex, "GetReports");
                                    }
                                }
                                break;

                            // Shortcuts use HDShortcuts_lock and are seeded with an empty
                            // Dictionary<int, HDShortcut> before reloading.
                            case CacheItem.HDShortcut:
                                lock (GetFromCache(CacheItem.HDShortcuts_lock))
                                {
                                    if (HttpRuntime.Cache[CacheKeys.GetKey(CacheItem.HDShortcut)] == null)
                                        SetCacheItem(CacheItem.HDShortcut, new Dictionary<int, HDShortcut>());
                                    try
                                    {
                                        SetCacheItem(CacheItem.HDShortcut, HDShortcutController.ReloadAllHDShortcuts());
                                    }
                                    catch (Exception ex)
                                    {
                                        if (ex.GetType() != typeof(CustomException))
                                            ErrorLogging.LogToFile(ex, "GetShortcuts");
                                    }
                                }
                                break;

                            // The Client, Agent, HDSource, Event, Languages and WebRoles cases
                            // take no lock, seed nothing and have no inner try. A failing
                            // controller call goes to the per-item catch and is logged untagged.
                            // The entry then keeps its previous value, or stays absent if there
                            // was none, which is why GetItemFromCache can still see null for Agent
                            // and Client after filling.
                            case CacheItem.Client:
                                SetCacheItem(CacheItem.Client, ClientController.GetClients());
                                break;

                            case CacheItem.Agent:
                                // GetItemFromCache calls FillCache without the flag, so agents
                                // loaded on demand from there use the default true.
                                SetCacheItem(CacheItem.Agent, AgentController.LoadAgentsWithTeams(cachedSubResults));
                                break;

                            case CacheItem.HDSource:
                                SetCacheItem(CacheItem.HDSource, HDSourceController.ReloadAllHDSources());
                                break;

                            // The Event entry is replaced with the new dictionary before
                            // LoadCachedEvents is called. If ReturnNewDictionary throws,
                            // LoadCachedEvents does not run, and nothing LoadCachedEvents returns
                            // is stored here.
                            case CacheItem.Event:
                                SetCacheItem(CacheItem.Event, EventController.ReturnNewDictionary());
                                EventController.LoadCachedEvents();
                                break;

                            // An explicitly requested Languages item is reloaded unconditionally,
                            // unlike the missing-only check before the loop.
                            case CacheItem.Languages:
                                SetCacheItem(CacheItem.Languages, TranslationController.GetAllLanguages());
                                break;

                            // Template categories follow the locked pattern under
                            // TemplateCategories_lock. UpdateCacheItem and DeleteCacheItem have no
                            // TemplateCategory case, so only this reload changes them here.
                            case CacheItem.TemplateCategory:
                                lock (GetFromCache(CacheItem.TemplateCategories_lock))
                                {
                                    if (HttpRuntime.Cache[CacheKeys.GetKey(CacheItem.TemplateCategory)] == null)
                                        SetCacheItem(CacheItem.TemplateCategory, new Dictionary<int, TemplateCategory>());

                                    try
                                    {
                                        SetCacheItem(CacheItem.TemplateCategory, TemplateCategoryController.GetTemplateCategories());
                                    }
                                    catch (Exception ex)
                                    {
                                        if (ex.GetType() != typeof(CustomException))
                                            ErrorLogging.LogToFile(ex, "GetTemplateCategories");
                                    }
                                }
                                break;

                            // Templates are reloaded here under Templates_lock. UpdateCacheItem
                            // and DeleteCacheItem store Template without taking that lock.
                            case CacheItem.Template:
                                lock (GetFromCache(CacheItem.Templates_lock))
                                {
                                    if (HttpRuntime.Cache[CacheKeys.GetKey(CacheItem.Template)] == null)
                                        SetCacheItem(CacheItem.Template, new Dictionary<int, Template>());

                                    try
                                    {
                                        SetCacheItem(CacheItem.Template, TemplateController.GetTemplates());
                                    }
                                    catch (Exception ex)
                                    {
                                        if (ex.GetType() != typeof(CustomException))
                                            ErrorLogging.LogToFile(ex, "GetTemplates");
                                    }
                                }
                                break;

                            // The License entry gets a freshly constructed instance each time,
                            // with no controller call. An exception from the constructor is caught
                            // here and logged under its own tag, and the earlier License entry
                            // stays in place.
                            case CacheItem.License:
                                try
                                {
                                    SetCacheItem(CacheItem.License, new License());
                                }
                                catch (Exception ex)
                                {
                                    if (ex.GetType() != typeof(CustomException))
                                        ErrorLogging.LogToFile(ex, "License");
                                }
                                break;

                            // Web roles are reloaded without a lock. A failure leaves the previous
                            // WebRoles entry.
                            case CacheItem.WebRoles:
                                SetCacheItem(CacheItem.WebRoles, WebroleController.GetWebRoles());
                                break;
                        }
                    }
                    catch (Exception ex)
                    {
                        if (ex.GetType() != typeof(CustomException))
                            ErrorLogging.LogToFile(ex);
                        continue;
                    }
                }
            }
            catch (Exception ex)
            {
                // Reaching this catch means no further items are processed, since the exception
                // came from outside the per-item try.
                if (ex.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(ex);
            }
        }

        /// <summary>
        /// Returns the cached object for the type's key, or null when the entry is absent or
        /// reading it throws. The Cache indexer returns null for a missing key. Callers cast the
        /// result and must handle null themselves.
        /// </summary>
        public static object GetFromCache(CacheItem type)
        {
            object result = null;
            try
            {
                result = HttpRuntime.Cache[CacheKeys.GetKey(type)];
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException) && ex.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(ex);
            }
            return result;
        }

        /// <summary>
        /// Looks up one record by id in the entry for type and returns one attribute as a string,
        /// translated into the user's language where the model offers a translation. It returns ""
        /// when the id is not in the collection. It returns "%%%" when type or item has no case
        /// here, or when anything inside the try throws. The user argument, when given, is used
        /// instead of User.Current().
        /// </summary>
        public static string GetItemFromCache(GARTATRO.Enums.CacheItem type, GARTATRO.Enums.TranslationAttribute item, string id, WebUser user = null)
        {
            int iid;
            // TryParse leaves iid at 0 on failure, so "12" looks up 12 while "abc", "" or null all
            // look up 0. Those give "" unless the collection happens to have a key 0.
            int.TryParse(id, out iid);
            // "" is the starting result. The Team case relies on it for an unknown id, since that
            // case has no else branch.
            string val = "";

			// User.Current() is called before the try, so an exception from it reaches the caller
			// rather than becoming "%%%". Every branch below allows workingUser to be null and
			// then treats the caller as a non-agent with no language, returning untranslated text.
			WebUser workingUser;
			if (user != null)
				workingUser = user;
			else
				workingUser = User.Current();

            try
            {
                switch (type)
                {
                    // Each case reads its entry and, if it is null, runs FillCache for that one
                    // type and reads again. If the second read is still null, ContainsKey throws
                    // and the catch gives "%%%". If the entry holds a different type, the cast
                    // throws and gives "%%%" too.
                    case CacheItem.Agent:
                        Dictionary<int, Agent> Agents = (Dictionary<int, Agent>)GetFromCache(type);
                        if (Agents == null)
                        {
                            List<CacheItem> keys = new List<CacheItem>() { type };
                            // The reload runs on the calling thread before the lookup continues.
                            // It also loads Languages if that entry is missing.
                            FillCache(keys);
                            Agents = (Dictionary<int, Agent>)GetFromCache(type);
                        }
                        // An id that is absent gives "" rather than "%%%", so an unknown record
                        // and an unsupported attribute produce different results.
                        if (Agents.ContainsKey(iid))
                        {
                            switch (item)
                            {
                                case TranslationAttribute.Name:
                                    val = Agents[iid].Name;
                                    break;
                                case TranslationAttribute.Email:
                                    val = Agents[iid].Email;
                                    break;
                                case TranslationAttribute.Image:
                                    val = Agents[iid].Image;
                                    break;
                                case TranslationAttribute.UserName:
                                    val = Agents[iid].Username;
                                    break;
                                case TranslationAttribute.UserDomain:
                                    val = Agents[iid].Userdomain;
                                    break;
                                // The UserID attribute reads the agent's ClientID property.
                                case TranslationAttribute.UserID:
                                    val = Agents[iid].ClientID.ToString();
                                    break;
                                case TranslationAttribute.Active:
                                    val = Agents[iid].Active.ToString();
                                    break;
                                // "%%%" marks an attribute this type has no case for, for example
                                // Color on an agent.
                                default:
                                    val = "%%%";
                                    break;
                            }
                        }
                        else
                            val = "";

                        break;
                    // Clients serve the same attributes as agents except UserID and Active, which
                    // fall to the default and give "%%%".
                    case CacheItem.Client:
                        Dictionary<int, Client> Clients = (Dictionary<int, Client>)GetFromCache(type);
                        if (Clients == null)
                        {
                            List<CacheItem> keys = new List<CacheItem>() { type };
                            FillCache(keys);
                            Clients = (Dictionary<int, Client>)GetFromCache(type);
                        }
                        if (Clients.ContainsKey(iid))
                        {
                            switch (item)
                            {
                                case TranslationAttribute.Name:
                                    val = Clients[iid].Name;
                                    break;
                                case TranslationAttribute.Email:
                                    val = Clients[iid].Email;
                                    break;
                                case TranslationAttribute.Image:
                                    val = Clients[iid].Image;
                                    break;
                                case TranslationAttribute.UserName:
                                    val = Clients[iid].Username;
                                    break;
                                case TranslationAttribute.UserDomain:
                                    val = Clients[iid].Userdomain;
                                    break;
                                default:
                                    val = "%%%";
                                    break;
                            }
                        }
                        else
                            val = "";
                        break;
                    // Priorities serve only Color and Name. The name is translated into
                    // workingUser.Lang when there is a user, and otherwise the stored Name is
                    // returned.
                    case CacheItem.Priority:
                        Dictionary<int, Priority> Priorities = (Dictionary<int, Priority>)GetFromCache(type);
                        if (Priorities == null)
                        {
                            List<CacheItem> keys = new List<CacheItem>() { type };
                            FillCache(keys);
                            Priorities = (Dictionary<int, Priority>)GetFromCache(type);
                        }
                        if (Priorities.ContainsKey(iid))
                        {
                            switch (item)
                            {
                                case TranslationAttribute.Color:
                                    val = Priorities[iid].Color;
                                    break;
                                case TranslationAttribute.Name:
									if (workingUser != null)
										val = Priorities[iid].GetNameTranslation(workingUser.Lang);
									else
										val = Priorities[iid].Name;
                                    break;
                                default:
                                    val = "%%%";
                                    break;
                            }
                        }
                        else
                            val = "";
                        break;
                    // For a non-agent, or with no user, a state's Color and Name come from its
                    // replacement state when ReplacementID is non-zero. Agents always see the
                    // state itself.
                    case CacheItem.TicketState:
                        Dictionary<int, State> States = (Dictionary<int, State>)GetFromCache(type);
                        if (States == null)
                        {
                            List<CacheItem> keys = new List<CacheItem>() { type };
                            FillCache(keys);
                            States = (Dictionary<int, State>)GetFromCache(type);
                        }
						if (States.ContainsKey(iid))
						{
							switch (item)
							{
								case TranslationAttribute.Color:
									// Example: state 5 has ReplacementID 8. A non-agent asking for
									// Color gets state 8's Color, while an agent gets state 5's.
									// Only one step is followed, so a replacement of 8 is not
									// applied. If 8 is not in the collection, the indexer throws
									// and the result is "%%%".
									if ((workingUser == null || !workingUser.IsAgent()) && States[iid].ReplacementID != 0)
										iid = States[iid].ReplacementID;
									val = States[iid].Color;
									break;
								// ReplacementID is returned as stored, with no swap, so "0" means
								// the state has no replacement.
								case TranslationAttribute.ReplacementID:
									val = States[iid].ReplacementID.ToString();
									break;
								case TranslationAttribute.Name:
									// The swap happens before the language choice, so a non-agent
									// gets the replacement's name translated into its own
									// language.
									if ((workingUser == null || !workingUser.IsAgent()) && States[iid].ReplacementID != 0)
										iid = States[iid].ReplacementID;
									if (workingUser != null)
										val = States[iid].GetNameTranslation(workingUser.Lang);
									else
										val = States[iid].Name;
									break;
								default:
									val = "%%%";
									break;
							}
						}
						else
							val = "";
                        break;
                    // Ticket types apply the same one-step replacement rule as states to Color,
                    // Icon and Name. ReplacementID is returned raw.
                    case CacheItem.TicketType:
                        Dictionary<int, TicketType> TicketTypes = (Dictionary<int, TicketType>)GetFromCache(type);
                        if (TicketTypes == null)
                        {
                            List<CacheItem> keys = new List<CacheItem>() { type };
                            FillCache(keys);
                            TicketTypes = (Dictionary<int, TicketType>)GetFromCache(type);
                        }
                        if (TicketTypes.ContainsKey(iid))
                        {
                            switch (item)
                            {
                                case TranslationAttribute.Color:
                                    if ((workingUser == null || !workingUser.IsAgent()) && TicketTypes[iid].ReplacementID != 0)
                                        iid = TicketTypes[iid].ReplacementID;
                                    val = TicketTypes[iid].Color;
                                    break;
                                case TranslationAttribute.Icon:
                                    // Icon is swapped like Color. A replacement ticket type
                                    // missing from the collection makes the indexer throw and
                                    // gives "%%%".
                                    if ((workingUser == null || !workingUser.IsAgent()) && TicketTypes[iid].ReplacementID != 0)
                                        iid = TicketTypes[iid].ReplacementID;
                                    val = TicketTypes[iid].Icon;
                                    break;
                                case TranslationAttribute.ReplacementID:
                                    val = TicketTypes[iid].ReplacementID.ToString();
                                    break;
                                case TranslationAttribute.Name:
                                    if ((workingUser == null || !workingUser.IsAgent()) && TicketTypes[iid].ReplacementID != 0)
                                        iid = TicketTypes[iid].ReplacementID;
                                    if (workingUser != null)
                                        val = TicketTypes[iid].GetNameTranslation(workingUser.Lang);
                                    else
                                        val = TicketTypes[iid].Name;
                                    break;
                                default:
                                    val = "%%%";
                                    break;
                            }
                        }
                        else
                            val = "";
                        break;
                    // Teams have no replacement rule. An id not in the collection leaves val at
                    // its starting "".
                    case CacheItem.Team:
                        Dictionary<int, Team> Teams = (Dictionary<int, Team>)GetFromCache(type);
                        if (Teams == null)
                        {
                            List<CacheItem> keys = new List<CacheItem>() { type };
                            FillCache(keys);
                            Teams = (Dictionary<int, Team>)GetFromCache(type);
                        }
                        if (Teams.ContainsKey(iid))
                        {
                            switch (item)
                            {
                                case TranslationAttribute.Color:
                                    val = Teams[iid].Color;
                                    break;
                                case TranslationAttribute.TicketTypes:
                                    // Joins the TicketTypeID of each entry in the team's
                                    // TicketTypes with commas, in collection order. For example,
                                    // ids 3 and 7 give "3,7". An empty collection gives "", and a
                                    // null collection makes the query throw, giving "%%%".
                                    val = String.Join(",", (from t in Teams[iid].TicketTypes select t.TicketTypeID));
                                    break;
                                case TranslationAttribute.Name:
                                    if (workingUser != null)
                                        val = Teams[iid].GetNameTranslation(workingUser.Lang);
                                    else
                                        val = Teams[iid].Name;
                                    break;
                                case TranslationAttribute.Image:
                                    val = Teams[iid].Image;
                                    break;
                                default:
                                    val = "%%%";
                                    break;
                            }
                        }
                        break;
                    // Custom fields serve Name and LabelText, each translated through its own
                    // method when a user is present.
                    case CacheItem.HDCustomField:
                        Dictionary<int, HDCustomField> HDCustomFields = (Dictionary<int, HDCustomField>)GetFromCache(type);
                        if (HDCustomFields == null)
                        {
                            List<CacheItem> keys = new List<CacheItem>() { type };
                            FillCache(keys);
                            HDCustomFields = (Dictionary<int, HDCustomField>)GetFromCache(type);
                        }
                        if (HDCustomFields.ContainsKey(iid))
                        {
                            switch (item)
                            {
                                case TranslationAttribute.Name:
									if (workingUser != null)
										val = HDCustomFields[iid].GetNameTranslation(workingUser.Lang);
									else
										val = HDCustomFields[iid].Name;
                                    break;
                                case TranslationAttribute.LabelText:
									if (workingUser != null)
										val = HDCustomFields[iid].GetLabelTextTranslation(workingUser.Lang);
									else
										val = HDCustomFields[iid].LabelText;
                                    break;
                                default:
                                    val = "%%%";
                                    break;
                            }
                        }
                        else
                            val = "";
                        break;
                    // Reports serve only Title. Any other attribute gives "%%%".
                    case CacheItem.HDReport:
                        Dictionary<int, HDReport> HDReports = (Dictionary<int, HDReport>)GetFromCache(type);
                        if (HDReports == null)
                        {
                            List<CacheItem> keys = new List<CacheItem>() { type };
                            FillCache(keys);
                            HDReports = (Dictionary<int, HDReport>)GetFromCache(type);
                        }
                        if (HDReports.ContainsKey(iid))
                        {
                            switch (item)
                            {
                                case TranslationAttribute.Title:
                                    if (workingUser != null)
                                        val = HDReports[iid].GetTitleTranslation(workingUser.Lang);
                                    else
                                        val = HDReports[iid].Title;
                                    break;
                                default:
                                    val = "%%%";
                                    break;
                            }
                        }
                        else
                            val = "";
                        break;
                    // KB categories serve only Name.
                    case CacheItem.KBCategory:
                        Dictionary<int, KBCategory> KBCategories = (Dictionary<int, KBCategory>)GetFromCache(type);
                        if (KBCategories == null)
                        {
                            List<CacheItem> keys = new List<CacheItem>() { type };
                            FillCache(keys);
                            KBCategories = (Dictionary<int, KBCategory>)GetFromCache(type);
                        }
                        if (KBCategories.ContainsKey(iid))
                        {
                            switch (item)
                            {
                                case TranslationAttribute.Name:
                                    if (workingUser != null)
                                        val = KBCategories[iid].GetNameTranslation(workingUser.Lang);
                                    else
                                        val = KBCategories[iid].Name;
                                    break;
                                default:
                                    val = "%%%";
                                    break;
                            }
                        }
                        else
                            val = "";
                        break;
                    // Types with no case here, such as News or Template, give "%%%" without
                    // reading the cache.
                    default:
                        val = "%%%";
                        break;
                }
            }
            catch
            {
                // The catch takes every exception from the try and does not log it. A failed cast,
                // a null collection after filling and a missing replacement record all give the
                // same "%%%".
                val = "%%%";
            }
            return val;
        }

        /// <summary>
        /// Stores the value a controller's update call returns for id as the new whole entry for
        /// cacheitem. Locked types hold their _lock object across the controller call and the
        /// store, so they do not interleave with FillCache or DeleteCacheItem on the same type.
        /// Types without a case, such as Event, TemplateCategory, Languages or License, are
        /// ignored. A controller failure leaves the entry unchanged because SetCacheItem is never
        /// reached.
        /// </summary>
        public static void UpdateCacheItem(CacheItem cacheitem, int id, bool overwrite = true)
        {
            try
            {
                switch (cacheitem)
                {
                    case CacheItem.TicketType:
                        lock (GetFromCache(CacheItem.TicketTypes_lock))
                        {
                            try
                            {
                                // The return value becomes the entire TicketType entry, and
                                // GetItemFromCache later casts that entry to Dictionary<int,
                                // TicketType>. A value of another type makes those lookups give
                                // "%%%".
                                SetCacheItem(CacheItem.TicketType, TicketTypeController.UpdateTicketType(id));
                            }
                            catch (Exception ex)
                            {
                                if (ex.GetType() != typeof(CustomException))
                                    ErrorLogging.LogToFile(ex, "UpdateTicketType");
                            }
                        }
                        break;
                    case CacheItem.TicketState:
                        lock (GetFromCache(CacheItem.TicketStates_lock))
                        {
                            try
                            {
                                // The state update runs under TicketStates_lock, the same object
                                // FillCache takes when reloading states.
                                SetCacheItem(CacheItem.TicketState, StateController.UpdateState(id));
                            }
                            catch (Exception ex)
                            {
                                if (ex.GetType() != typeof(CustomException))
                                    ErrorLogging.LogToFile(ex, "UpdateState");
                            }
                        }
                        break;
                    case CacheItem.Priority:
                        lock (GetFromCache(CacheItem.Priorities_lock))
                        {
                            try
                            {
                                SetCacheItem(CacheItem.Priority, PriorityController.UpdatePriority(id));
                            }
                            catch (Exception ex)
                            {
                                if (ex.GetType() != typeof(CustomException))
                                    ErrorLogging.LogToFile(ex, "UpdatePriority");
                            }
                        }
                        break;
                    case CacheItem.Team:
                        lock (GetFromCache(CacheItem.Teams_lock))
                        {
                            try
                            {
                                // The Team entry is replaced with the controller's result. A throw
                                // is logged with its tag and keeps the old teams.
                                SetCacheItem(CacheItem.Team, TeamController.UpdateTeam(id));
                            }
                            catch (Exception ex)
                            {
                                if (ex.GetType() != typeof(CustomException))
                                    ErrorLogging.LogToFile(ex, "UpdateTeam");
                            }
                        }
                        break;
                    case CacheItem.EventType:
                        lock (GetFromCache(CacheItem.Eventtypes_lock))
                        {
                            try
                            {
                                SetCacheItem(CacheItem.EventType, EventTypeController.UpdateEventType(id));
                            }
                            catch (Exception ex)
                            {
                                if (ex.GetType() != typeof(CustomException))
                                    ErrorLogging.LogToFile(ex, "UpdateEventType");
                            }
                        }
                        break;

                    case CacheItem.KBCategory:
                        lock (GetFromCache(CacheItem.KBCategories_lock))
                        {
                            try
                            {
                                // KB category updates lock on KBCategories_lock, shared with
                                // FillCache and DeleteCacheItem.
                                SetCacheItem(CacheItem.KBCategory, KBCategoryController.UpdateKBCategory(id));
                            }
                            catch (Exception ex)
                            {
                                if (ex.GetType() != typeof(CustomException))
                                    ErrorLogging.LogToFile(ex, "UpdateKBCategory");
                            }
                        }
                        break;

                    case CacheItem.News:
                        lock (GetFromCache(CacheItem.News_lock))
                        {
                            try
                            {
                                SetCacheItem(CacheItem.News, NewsController.UpdateNews(id));
                            }
                            catch (Exception ex)
                            {
                                if (ex.GetType() != typeof(CustomException))
                                    ErrorLogging.LogToFile(ex, "UpdateNews");
                            }
                        }
                        break;

                    case CacheItem.KBArticle:
                        lock (GetFromCache(CacheItem.KBArticles_lock))
                        {
                            try
                            {
                                SetCacheItem(CacheItem.KBArticle, KBArticleController.UpdateKBArticle(id));
                            }
                            catch (Exception ex)
                            {
                                if (ex.GetType() != typeof(CustomException))
                                    ErrorLogging.LogToFile(ex, "UpdateKBArticle");
                            }
                        }
                        break;

                    case CacheItem.HDReport:
                        lock (GetFromCache(CacheItem.HDReport_lock))
                        {
                            try
                            {
                                SetCacheItem(CacheItem.HDReport, ReportController.UpdateReport(id));
                            }
                            catch (Exception ex)
                            {
                                if (ex.GetType() != typeof(CustomException))
                                    ErrorLogging.LogToFile(ex, "UpdateReport");
                            }
                        }
                        break;

                    case CacheItem.HDShortcut:
                        lock (GetFromCache(CacheItem.HDShortcuts_lock))
                        {
                            try
                            {
                                SetCacheItem(CacheItem.HDShortcut, HDShortcutController.UpdateHDShortcut(id));
                            }
                            catch (Exception ex)
                            {
                                if (ex.GetType() != typeof(CustomException))
                                    ErrorLogging.LogToFile(ex, "UpdateShortcut");
                            }
                        }
                        break;

                    // overwrite picks the controller call: true, the default, uses UpdateClient,
                    // and false uses AddClient. Either way, its result replaces the whole Client
                    // entry.
                    case CacheItem.Client:
                        SetCacheItem(CacheItem.Client, overwrite ? ClientController.UpdateClient(id) : ClientController.AddClient(id));
                        break;

                    // Agent, HDSource, Template and WebRoles take no lock here. An exception from
                    // them is logged untagged by the outer catch.
                    case CacheItem.Agent:
                        SetCacheItem(CacheItem.Agent, AgentController.UpdateAgent(id));
                        break;

                    case CacheItem.HDSource:
                        SetCacheItem(CacheItem.HDSource, HDSourceController.UpdateHDSource(id));
                        break;

                    // Template is stored here without Templates_lock, which FillCache takes when
                    // reloading templates.
                    case CacheItem.Template:
                        SetCacheItem(CacheItem.Template, TemplateController.UpdateTemplate(id));
                        break;

                    case CacheItem.WebRoles:
                        SetCacheItem(CacheItem.WebRoles, WebroleController.UpdateWebRole(id));
                        break;
                }
            }
            catch (Exception ex)
            {
                // Only exceptions from the unlocked cases or from taking a lock arrive here, since
                // the locked cases catch their own controller failures.
                if (ex.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(ex);
            }
        }

        /// <summary>
        /// Stores the result of a controller's delete call for id as the new entry, under the same
        /// locks as UpdateCacheItem. There is no inner try, so any failure reaches the outer catch
        /// and is logged without a tag. In the locked cases the lock has already been released by
        /// then. Types without a case here are ignored.
        /// </summary>
        public static void DeleteCacheItem(CacheItem cacheitem, int id)
        {
            try
            {
                switch (cacheitem)
                {
                    case CacheItem.TicketType:
                        lock (GetFromCache(CacheItem.TicketTypes_lock))
                        {
                            // If DeleteTicketType throws, SetCacheItem is not reached and the
                            // cached entry is left as it was.
                            SetCacheItem(CacheItem.TicketType, TicketTypeController.DeleteTicketType(id));
                        }
                        break;
                    case CacheItem.TicketState:
                        lock (GetFromCache(CacheItem.TicketStates_lock))
                        {
                            SetCacheItem(CacheItem.TicketState, StateController.DeleteState(id));
                        }
                        break;
                    case CacheItem.Priority:
                        lock (GetFromCache(CacheItem.Priorities_lock))
                        {
                            SetCacheItem(CacheItem.Priority, PriorityController.DeletePriority(id));
                        }
                        break;
                    case CacheItem.Team:
                        lock (GetFromCache(CacheItem.Teams_lock))
                        {
                            // Team deletions lock Teams_lock, so they wait for a running FillCache
                            // or UpdateCacheItem on teams.
                            SetCacheItem(CacheItem.Team, TeamController.DeleteTeam(id));
                        }
                        break;
                    case CacheItem.EventType:
                        lock (GetFromCache(CacheItem.Eventtypes_lock))
                        {
                            SetCacheItem(CacheItem.EventType, EventTypeController.DeleteEventType(id));
                        }
                        break;
                    case CacheItem.KBCategory:
                        lock (GetFromCache(CacheItem.KBCategories_lock))
                        {
                            SetCacheItem(CacheItem.KBCategory, KBCategoryController.DeleteKBCategory(id));
                        }
                        break;

                    case CacheItem.News:
                        lock (GetFromCache(CacheItem.News_lock))
                        {
                            SetCacheItem(CacheItem.News, NewsController.DeleteNews(id));
                        }
                        break;

                    case CacheItem.KBArticle:
                        lock (GetFromCache(CacheItem.KBArticles_lock))
                        {
                            SetCacheItem(CacheItem.KBArticle, KBArticleController.DeleteKBArticle(id));
                        }
                        break;

                    case CacheItem.HDReport:
                        lock (GetFromCache(CacheItem.HDReport_lock))
                        {
                            SetCacheItem(CacheItem.HDReport, ReportController.DeleteReport(id));
                        }
                        break;

                    case CacheItem.HDShortcut:
                        lock (GetFromCache(CacheItem.HDShortcuts_lock))
                        {
                            SetCacheItem(CacheItem.HDShortcut, HDShortcutController.DeleteHDShortcut(id));
                        }
                        break;

                    // Client deletion has no lock and no add-or-update choice. Only DeleteClient
                    // supplies the new entry.
                    case CacheItem.Client:
                        SetCacheItem(CacheItem.Client, ClientController.DeleteClient(id));
                        break;

                    case CacheItem.Agent:
                        SetCacheItem(CacheItem.Agent, AgentController.DeleteAgent(id));
                        break;

                    case CacheItem.HDSource:
                        SetCacheItem(CacheItem.HDSource, HDSourceController.DeleteHDSource(id));
                        break;

                    case CacheItem.Template:
                        SetCacheItem(CacheItem.Template, TemplateController.DeleteTemplate(id));
                        break;

                    // Web roles are deleted without a lock, and the controller's result replaces
                    // the WebRoles entry.
                    case CacheItem.WebRoles:
                        SetCacheItem(CacheItem.WebRoles, WebroleController.DeleteWebrole(id));
                        break;
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(ex);
            }
        }

        /// <summary>
        /// Replaces the entry for type with value. Every other method in this class that writes the
        /// cache calls it.
        /// </summary>
        public static void SetCacheItem(GARTATRO.Enums.CacheItem type, object value)
        {
            try
            {
                // A null dependency means no file or key change removes the entry, and the null
                // callback means removal is not reported. Mono's cache fails to replace an entry in
                // place, so the old one is removed first.
                HttpRuntime.Cache.Remove(CacheKeys.GetKey(type));
                // NoAbsoluteExpiration with a zero sliding expiration, which equals
                // Cache.NoSlidingExpiration, means the entry never times out. NotRemovable stops
                // the cache from evicting it under memory pressure, so it stays until replaced or
                // removed. Between the Remove above and this Insert, readers see null, which in
                // GetItemFromCache starts a FillCache. A null value makes Insert throw
                // ArgumentNullException after the Remove, leaving the entry absent.
                HttpRuntime.Cache.Insert(CacheKeys.GetKey(type), value, null, System.Web.Caching.Cache.NoAbsoluteExpiration, TimeSpan.Zero, CacheItemPriority.NotRemovable, null);
            }
            catch (Exception ex)
            {
                // A failed write is logged and not rethrown, so callers such as FillCache and
                // UpdateCacheItem carry on as if it had succeeded.
                if (ex.GetType() != typeof(CustomException) && ex.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(ex);
            }
        }
    }
}
