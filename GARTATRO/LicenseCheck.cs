using System;
using System.Data;

namespace GARTATRO
{
    /// <summary>
    /// The key decoders of License. The product's key format is not part of this code, so no key
    /// can be read: an empty key is InvalidKey, any other key is Null (not recognised). Every key
    /// therefore comes out as Freeware with no assets, scan servers or agents, and the checks at
    /// the call sites refuse it.
    /// </summary>
    public partial class License
    {
        private static LicenseStatus ReadKey(string key)
        {
            return string.IsNullOrEmpty(key) ? LicenseStatus.InvalidKey : LicenseStatus.Null;
        }

        private void LicenseCheck(string key, out LicenseStatus status, out LicenseType type, out DateTime validto, out string orderedby, out int validDays,
            out string orderref, out int maxAssets, out int maxScanservers, out DateTime agentTrialValidTo, out bool agentTrial)
        {
            status = ReadKey(key);
            type = LicenseType.Freeware;
            // A date the licence page can count days from (~/configuration/Default.aspx shows the licence's and
            // each agent licence's end date, days left and 10 days' grace); a refused key ends today, as below.
            validto = DateTime.Today;
            orderedby = "";
            validDays = 0;
            orderref = "";
            maxAssets = 0;
            maxScanservers = 0;
            agentTrialValidTo = DateTime.MinValue;
            agentTrial = false;
        }

        private void LicenseCheckDE(string key, out LicenseStatus status, out int maxAgents, out DateTime validto, out string orderedby, out int validDays, out string orderref)
        {
            status = ReadKey(key);
            maxAgents = 0;
            validto = DateTime.Today;
            orderedby = "";
            validDays = 0;
            orderref = "";
        }

        /// <summary>
        /// Agents granted by the agent key and by the keys in htblagentlicenses; each stored key is
        /// listed in LicensedAgentsData with what its check gave.
        /// </summary>
        private void LicenseGetDE(string key, out int maxAgents, out bool agentTrial, out DateTime agentTrialValidTo)
        {
            LicenseStatus status; int agents; DateTime validto; string orderedby; int validDays; string orderref;
            LicenseCheckDE(key, out status, out maxAgents, out validto, out orderedby, out validDays, out orderref);
            if (status != LicenseStatus.ValidKey)
                maxAgents = 0;
            agentTrial = false;
            agentTrialValidTo = DateTime.MinValue;

            DataTable ltagents = new DataTable();
            ltagents.Columns.Add("licenseid", typeof(int));
            ltagents.Columns.Add("agentlicensestatus", typeof(string));
            ltagents.Columns.Add("agentorderreference", typeof(string));
            ltagents.Columns.Add("agentOrderedby", typeof(string));
            ltagents.Columns.Add("agentlicensequantity", typeof(int));
            ltagents.Columns.Add("agentvalidto", typeof(DateTime));
            ltagents.Columns.Add("agentvaliddays", typeof(int));
            foreach (DataRow dr in DB.ExecuteDataset("SELECT licenseid, [key] FROM htblagentlicenses").Rows)
            {
                LicenseCheckDE(dr["key"].ToString(), out status, out agents, out validto, out orderedby, out validDays, out orderref);
                ltagents.Rows.Add(dr["licenseid"], status.ToString(), orderref, orderedby, agents, validto == DateTime.MinValue ? (object)DBNull.Value : validto, validDays);
                if (status == LicenseStatus.ValidKey)
                    maxAgents += agents;
            }
            _ltagents = ltagents;
        }
    }
}
