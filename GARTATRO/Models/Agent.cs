/*
 * Extends Client with an agent id, an active flag and a team map keyed by int; the constructor
 * passes the shared contact data to Client and then sets every value again through the properties.
 * Agentid and UserID are aliases of AgentID and ClientID, and Clone rebuilds an agent from the
 * current property values.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GARTATRO.Models
{
    public class Agent : Client
    {
        //ClientID, Name, Image, Userdomain, Username, Email, Company, Department, Address, Telephone, Mobile, Info, UPN
        int agentid;
        bool active;
        Dictionary<int, Team> teams;

        public Agent(int agentid, bool active, int clientid, string name, string image,
                string userdomain, string username, string email, string company, string department,
                string address, string telephone, string mobile, string info, string upn, Dictionary<int, Team> teams)
            : base(clientid, name, image, userdomain, username, email, company, department,
                            address, telephone, mobile, info, upn)
        {
            this.AgentID = agentid;
            this.Active = active;
            this.ClientID = clientid;
            this.Name = name;
            this.Image = image;
            this.Userdomain = userdomain;
            this.Username = username;
            this.Email = email;
            this.Company = company;
            this.Department = department;
            this.Address = address;
            this.Telephone = telephone;
            this.Mobile = mobile;
            this.Info = info;
            this.UPN = upn;
            // Stores the caller's dictionary as is; null is accepted.
            this.Teams = teams;
        }

        /// <summary>
        /// Agentid and UserID carry JsonIgnore, so Newtonsoft output doesn't repeat AgentID and
        /// ClientID under second names.
        /// </summary>
        public int AgentID
        {
            get { return this.agentid; }
            set { this.agentid = value; }
        }

        /// <summary>
        /// Same as AgentID.
        /// </summary>
        [JsonIgnore]
        public int Agentid
        {
            get { return this.AgentID; }
            set { this.AgentID = value; }
        }

        /// <summary>
        /// The agent's user id (htblusers.userid), same as ClientID.
        /// </summary>
        [JsonIgnore]
        public int UserID
        {
            get { return this.ClientID; }
            set { this.ClientID = value; }
        }

        public bool Active
        {
            get { return this.active; }
            set { this.active = value; }
        }

        public Dictionary<int, Team> Teams
        {
            get { return this.teams; }
            set { this.teams = value; }
        }

        public Agent Clone()
        {
            // The clone gets the same Teams dictionary reference, so adding or removing teams on
            // one shows on the other, while the id, flag and string values are independent.
            Agent clone = new Agent(
                this.AgentID,
                this.Active,
                this.ClientID,
                this.Name,
                this.Image,
                this.Userdomain,
                this.Username,
                this.Email,
                this.Company,
                this.Department,
                this.Address,
                this.Telephone,
                this.Mobile,
                this.Info,
                this.UPN,
                this.Teams);
            return clone;
        }
    }
}
