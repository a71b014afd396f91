/*
 * Collects what the ticket page poll needs to refresh. The caller fills it property by property,
 * and GetJson turns it into one JSON object. The constructor sets up empty strings and lists
 * first, so a caller can add to the lists without creating them.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GARTATRO.Models
{
    /// <summary>
    /// The answer to a ticket page poll (pollticket), serialised to JSON for the browser: what
    /// changed on the ticket since the page last asked.
    /// </summary>
    public class JsPollTicket
    {
        /// <summary>
        /// Sets two strings and eleven lists. TicketData, ClientData and the other strings are left
        /// null and serialise as null unless assigned.
        /// </summary>
        public JsPollTicket()
        {
            EditingUsers = "";
            NoteUsers = "";
            NotesTimeWorked = new List<string>();
            CCusers = new List<string[]>();
            Lastnotes = new List<string[]>();
            Lastfiles = new List<string[]>();
            Lastschedules = new List<string[]>();
            DeletedAttachments = new List<string[]>();
            EditedNotes = new List<string[]>();
            Subscribers = new List<string[]>();
            Unsentnotes = new List<int>();
            Customfields = new List<string>();
            OutsideNotes = new List<string>();
        }

        public bool Redirect { get; set; }
        public int EditRestriction { get; set; }
        public string EditingUsers { get; set; }
        public int AddingNotes { get; set; }
        public string NoteUsers { get; set; }
        public string AgentImg { get; set; }
        public bool AddCCClient { get; set; }
        public string Subject { get; set; }
        public string Description { get; set; }
        public string DescriptionEdit { get; set; }
        public int TimeWorked { get; set; }
        public List<string> NotesTimeWorked { get; set; }
        public string TimeWorkedOn { get; set; }
        public List<string[]> CCusers { get; set; }
        public int Ispersonal { get; set; }
        public List<string[]> Lastnotes { get; set; }
        public List<string[]> Lastfiles { get; set; }
        public List<string[]> Lastschedules { get; set; }
        /// <summary>
        /// Left unset, this is DateTime.MinValue and is still written to the JSON.
        /// </summary>
        public DateTime LastUpdate { get; set; }
        public List<string[]> DeletedAttachments { get; set; }
        public int Status { get; set; }
        public string[] TicketData { get; set; }
        public List<string[]> EditedNotes { get; set; }
        public string UpdateText { get; set; }
        public string SLA { get; set; }
        public string Age { get; set; }
        public List<string[]> Subscribers { get; set; }
        public string Flag { get; set; }
        public List<int> Unsentnotes { get; set; }
        public List<string> Customfields { get; set; }
        public List<string> OutsideNotes { get; set; }
        public string[] ClientData { get; set; }

        public string GetJson()
        {
            // Json.NET with default settings writes every public property under its own name,
            // nulls included, and writes dates in ISO 8601 form.
            return JsonConvert.SerializeObject(this);
        }
    }
}
