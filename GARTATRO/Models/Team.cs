using System.Collections.Generic;
using GARTATRO.Enums;
using Newtonsoft.Json;

namespace GARTATRO.Models
{
    /// <summary>
    /// A helpdesk team (htblteams) with its ticket types, its agents and its team leads (agents
    /// with web role 2), keyed by agent id.
    /// </summary>
    public class Team
    {
        private int _TeamID;
        private string _Name;
        private string _Image;
        private Dictionary<Language, string> _NameTranslations;
        private string _Color;
        private List<TicketType> _TicketTypes;
        private Dictionary<int, Agent> _Members;
        private Dictionary<int, Agent> _Teamleads;

        public Team(int teamId, string name, string image, Dictionary<Language, string> nameTranslations, string color, List<TicketType> ticketTypes, Dictionary<int, Agent> members, Dictionary<int, Agent> teamleads)
        {
            TeamID = teamId;
            Name = name;
            Image = image;
            NameTranslations = nameTranslations;
            Color = color;
            TicketTypes = ticketTypes;
            Members = members;
            Teamleads = teamleads;
        }

        public int TeamID
        {
            get { return _TeamID; }
            set { _TeamID = value; }
        }
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        public string Image
        {
            get { return _Image; }
            set { _Image = value; }
        }
        public Dictionary<Language, string> NameTranslations
        {
            get { return _NameTranslations; }
            set { _NameTranslations = value; }
        }
        public string Color
        {
            get { return _Color; }
            set { _Color = value; }
        }
        public List<TicketType> TicketTypes
        {
            get { return _TicketTypes; }
            set { _TicketTypes = value; }
        }
        /// <summary>
        /// The id of the team's first ticket type, 0 when it has none.
        /// </summary>
        [JsonIgnore]
        public int TicketTypeID
        {
            get { return TicketTypes != null && TicketTypes.Count > 0 ? TicketTypes[0].TicketTypeID : 0; }
        }
        public Dictionary<int, Agent> Members
        {
            get { return _Members; }
            set { _Members = value; }
        }
        public Dictionary<int, Agent> Teamleads
        {
            get { return _Teamleads; }
            set { _Teamleads = value; }
        }

        /// <summary>
        /// Shallow copy: the translations, ticket types and agent dictionaries are shared with the
        /// original.
        /// </summary>
        public Team Clone()
        {
            return new Team(TeamID, Name, Image, NameTranslations, Color, TicketTypes, Members, Teamleads);
        }

        /// <summary>
        /// Falls back to Name when there is no translation for the language. When lang is omitted,
        /// the current user's language is used.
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
