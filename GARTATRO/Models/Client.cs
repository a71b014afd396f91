/*
 * Holds a client's contact and directory details in private fields behind plain get/set
 * properties, with a full constructor, an empty one and a Clone that copies every field.
 * DisplayName, DomainName and UserName read and write the same fields as Name, Userdomain and
 * Username and carry JsonIgnore, so Newtonsoft.Json writes each value once, under its primary
 * name. Agent derives from this class and passes the same thirteen values to the full constructor.
 */
using Newtonsoft.Json;

namespace GARTATRO.Models
{
    //ClientID, Name, Image, Userdomain, Username, Email, Company, Department, Address, Telephone, Mobile, Info, UPN
    public class Client
    {
        /// <summary>
        /// The properties do no checks, so null, empty or any other value is stored exactly as
        /// given.
        /// </summary>
        int clientId;
        string name;
        string image;
        string userdomain;
        string username;
        string email;
        string company;
        string department;
        string address;
        string telephone;
        string mobile;
        string info;
        string upn;

        /// <summary>
        /// All fields are taken as given, including null strings.
        /// </summary>
        public Client(int clientId, string name, string image, string userdomain, string username,
                        string email, string company, string department, string address,
                        string telephone, string mobile, string info, string upn)
        {
            // Assignment goes through the property setters rather than the fields, so any logic
            // later added to a setter also runs during construction.
            this.ClientID = clientId;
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
        }

        /// <summary>
        /// Leaves every field at its default: ClientID 0 and all strings null.
        /// </summary>
        public Client()
        {
        }

        public int ClientID
        {
            // In Agent this same value is exposed as UserID, so changing one changes the other.
            get { return this.clientId; }
            set { this.clientId = value; }
        }

        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        public string Image
        {
            get { return this.image; }
            set { this.image = value; }
        }

        public string Userdomain
        {
            get { return this.userdomain; }
            set { this.userdomain = value; }
        }

        public string Username
        {
            get { return this.username; }
            set { this.username = value; }
        }

        /// <summary>
        /// Same as Name.
        /// </summary>
        [JsonIgnore]
        public string DisplayName
        {
            // Setting DisplayName changes Name, and the reverse; serialized JSON shows only Name.
            get { return this.Name; }
            set { this.Name = value; }
        }

        /// <summary>
        /// Same as Userdomain.
        /// </summary>
        [JsonIgnore]
        public string DomainName
        {
            // An alias for Userdomain, so a value written here appears under Userdomain in JSON.
            get { return this.Userdomain; }
            set { this.Userdomain = value; }
        }

        /// <summary>
        /// Same as Username.
        /// </summary>
        [JsonIgnore]
        public string UserName
        {
            get { return this.Username; }
            set { this.Username = value; }
        }

        public string Email
        {
            get { return this.email; }
            set { this.email = value; }
        }

        public string Company
        {
            get { return this.company; }
            set { this.company = value; }
        }

        public string Department
        {
            get { return this.department; }
            set { this.department = value; }
        }

        public string Address
        {
            get { return this.address; }
            set { this.address = value; }
        }

        public string Telephone
        {
            get { return this.telephone; }
            set { this.telephone = value; }
        }

        public string Mobile
        {
            get { return this.mobile; }
            set { this.mobile = value; }
        }

        public string Info
        {
            get { return this.info; }
            set { this.info = value; }
        }

        public string UPN
        {
            get { return this.upn; }
            set { this.upn = value; }
        }

        /// <summary>
        /// Copies field by field into a new Client; strings are immutable, so the copy is
        /// independent.
        /// </summary>
        public Client Clone()
        {
            // Arguments must follow the constructor's parameter order; since ten of the string
            // parameters sit side by side, swapping two of them still compiles but copies values
            // into the wrong properties.
            Client clone = new Client(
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
                this.UPN);
            // Agent declares its own Clone that hides this one rather than overriding it, so
            // calling Clone through a Client-typed reference to an Agent returns a plain Client
            // without AgentID, Active or Teams.
            return clone;
        }

    }
}
