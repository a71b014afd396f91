/*
 * Holds the product and agent license state: the parameterless constructor calls Refresh, which
 * reads the two keys from application settings and fills the private fields through LicenseCheck,
 * LicenseCheckDE and LicenseGetDE, and the read-only properties then expose those fields.
 * TestLicense refills the same fields from a given key, while TestAgentLicense works on locals and
 * leaves the object unchanged. DisplayName, FreeOrTrial, UpdateCheckOrderReference and
 * AboveAssetLimit compute their answers from the edition, status and order fields.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace GARTATRO                                   
{
    public partial class License
    {
        int _maxAgentsLicenseError;
        bool _agentTrialVersion;
        DateTime _agentTrialVersionValidTo;
        int _maxAgents;
        LicenseType _licenseType;
        int _maxAssets;
        int _maxScanservers;
        LicenseStatus _status;
        int _validDays;
        /// <summary>
        /// Starts as an empty table and is handed out by reference through LicensedAgentsData.
        /// </summary>
        System.Data.DataTable _ltagents = new System.Data.DataTable();
        /// <summary>
        /// Begins as an empty string rather than null, so UpdateCheckOrderReference sees empty
        /// values when no check has filled them.
        /// </summary>
        string _orderedby = "";
        string _orderref = "";
        DateTime _validto;

        public License()
        {
            Refresh();
        }

        /// <summary>
        /// Skips Refresh, so no setting is read; only status and edition are set and every other
        /// field keeps its default, so UpdateCheckOrderReference then returns "Freeware".
        /// </summary>
        public License(bool test)
        {
            _status = LicenseStatus.InvalidKey;
            _licenseType = LicenseType.Freeware;
        }

        public int Assets
        {
            get { return _maxAssets; }
        }

        public int Scanservers
        {
            get { return _maxScanservers; }    
        }

        public int AgentLicenseError
        {
            get { return _maxAgentsLicenseError; }
        }

        public int LicensedAgents
        {
            get { return _maxAgents; }
        }

        public bool AgentTrial
        {
            get { return _agentTrialVersion; }
        }

        public DateTime AgentTrialValidTo
        {
            get { return _agentTrialVersionValidTo; }
        }

        public DataTable LicensedAgentsData
        {
            get { return _ltagents; }
        }

        public int ValidDays
        {
            get { return _validDays; }
        }

        public string Orderedby
        {
            get { return _orderedby; }
        }

        public string OrderReference
        {
            get { return _orderref; }
        }

        public string UpdateCheckOrderReference
        {
            get
            {

                // A non-empty order reference wins; the exact value "Trial", compared before
                // trimming, is swapped for the trimmed Orderedby when that is non-empty. With no
                // reference, the Freeware edition gives "Freeware" and any other edition
                // "InstTrial".
                if (!string.IsNullOrEmpty(_orderref))
                {
                    if (_orderref == "Trial")
                    {
                        if (!string.IsNullOrEmpty(_orderedby))
                            return _orderedby.Trim();
                    }

                    return _orderref.Trim();
                }

                if (_licenseType == LicenseType.Freeware) return "Freeware";
                return "InstTrial";

            }
        }

        public LicenseStatus Status
        {
            get { return _status; }
        }

        public DateTime Validto
        {
            get { return _validto; }
        }

        public LicenseType Edition
        {
            get { return _licenseType; }
            set { _licenseType = value; }
        }

        public string DisplayName
        {
            get
            {
                switch (_licenseType)
                {
                    case LicenseType.Freeware: return "Free version - up to 100 assets";                    
                    case LicenseType.Trial: return "Free version - unlimited use up to 100 assets";
                    case LicenseType.Standard: return "Standard - up to 500 assets";
                    case LicenseType.Professional: return "Professional - up to 1000 assets";
                    case LicenseType.Premium: return "Premium - unlimited assets";
                    case LicenseType.Enterprise: return "Enterprise - unlimited assets";
                    case LicenseType.Consultant: return "Consultant - personal license";
                    case LicenseType.NetworkSupport: return "Support Company";
                    case LicenseType.Ultimate: return "Ultimate";
                    case LicenseType.Corporate: return "Corporate - unlimited assets";
                
                    // Any edition not listed above falls back to "Freeware".
                    default: return "Freeware";
                }
            }
        }

        public bool FreeOrTrial
        {
            get
            {
                if (Edition == LicenseType.Freeware || Edition == LicenseType.Trial)
                    return true;
                return false;
            }
        }

        public void TestLicense(string licensekey)
        {
           LicenseCheck(licensekey, out _status, out _licenseType, out _validto, out _orderedby, out _validDays, out _orderref, 
               out _maxAssets, out _maxScanservers, out _agentTrialVersionValidTo, out _agentTrialVersion);
        }

        public KeyValuePair<LicenseStatus, string> TestAgentLicense(string licensekey)
        {
            // These locals shadow the fields of the same names, so the results stay local and only
            // the status and Orderedby value are returned.
            string _orderedby; int _validDays; DateTime _validto; LicenseStatus _status; int _maxAgents;
            LicenseCheckDE(licensekey, out _status, out _maxAgents, out _validto, out _orderedby, out _validDays, out _orderedby);
            return new KeyValuePair<LicenseStatus,string>(_status,_orderedby);
        }

        public void Refresh()
        {
            LicenseCheck(Properties.Settings.Default.licensekey, out _status, out _licenseType, out _validto, out _orderedby, out _validDays, out _orderref,
                   out _maxAssets, out _maxScanservers, out _agentTrialVersionValidTo, out _agentTrialVersion);

            // Runs after LicenseCheck and writes to the same status, valid-to, Orderedby and
            // valid-days fields, so those end up holding what this call puts out.
            LicenseCheckDE(Properties.Settings.Default.licensekeyDE, out _status, out _maxAgents, out _validto, out _orderedby, out _validDays, out _orderedby);
            // Runs last, so its agent trial values replace those set by LicenseCheck above.
            LicenseGetDE(Properties.Settings.Default.licensekeyDE, out _maxAgents, out _agentTrialVersion, out _agentTrialVersionValidTo);
        }

        public bool AboveAssetLimit(int count)
        {
            // Trail Freeware = 100 assets only
            // Standard 500 assets
            // Professional 1000 assets
            // Others = unlimited
            
            try
            {
                // Default cap: it stays at 100 for Freeware and Trial, and for a banned or expired
                // status whatever the edition, since the switch is then skipped.
                int max = 100;

                if (Status != LicenseStatus.Banned && Status != LicenseStatus.ExpiredKey && Status != LicenseStatus.Expiredinst)
                {
                    switch (Edition)
                    {
                        case LicenseType.Freeware: break;
                        case LicenseType.Trial: break;
                        case LicenseType.Professional: max = 1000; break;
                        case LicenseType.Standard: max = 500; break;
                        case LicenseType.Ultimate:
                            // Ultimate takes its cap from the license's asset count; zero or less
                            // means no cap.
                            if (_maxAssets > 0)
                            { max = _maxAssets; }
                            else
                            { return false; }
                            break;
                        // Premium, Enterprise, Consultant, NetworkSupport, Corporate and any other
                        // edition have no cap.
                        default: return false;
                    }
                }

                // Strictly greater: with Standard, 500 assets gives false and 501 gives true.
                return count > max;
            }
            catch { return false; }        
        }

    }

}
