/*
 * Reads and maintains the network identity of assets: MAC addresses, the switch ports where a MAC
 * was seen, and the AssetUnique key. A MAC is checked for format and for use by other assets.
 * Assets can also be given extra MAC addresses in tblAssetMacAddress. AssetUnique is rebuilt from
 * type, domain, name, IP address and MAC. It is written only after checking that no other asset
 * already has the new value.
 */
using System;
using System.Data;
using GARTATRO.Enums;
using GARTATRO.Exceptions;
using GARTATRO.Models;
using System.Text.RegularExpressions;

namespace GARTATRO.Controllers
{
    public static class AssetController
    {
        public static DataTable LoadLimitedNetworkInfo(int assetID)
        {
            // Follows the asset's MAC to the switch ports (SNMP) where it was seen, most recent
            // sighting first. The RIGHT JOIN keeps the asset's own row, with empty switch columns,
            // when no switch reported the MAC. An asset with no MAC returns no rows.
            return DB.ExecuteDataset(@"SELECT tblAssets.IPAddress, COALESCE (tblAssets.Mac, '') AS Mac, tblSNMPAssetMac.IfIndex, tblAssets_1.AssetID AS Switchassetid, 
                                                 tblAssets_1.AssetName AS switchassetname, tblSNMPInfo.Portname, tblSNMPInfo.IfDescription,tblSNMPInfo.ifName, tblSNMPInfo.ifAlias, tblSNMPAssetMac.LastSeen
                                                 FROM tblSNMPAssetMac LEFT JOIN
                                                 tblAssets AS tblAssets_1 ON tblSNMPAssetMac.AssetID = tblAssets_1.AssetID RIGHT JOIN
                                                 tblAssets ON tblSNMPAssetMac.AssetMacAddress = tblAssets.Mac LEFT JOIN
                                                 tblSNMPInfo ON tblAssets_1.AssetID = tblSNMPInfo.AssetID AND tblSNMPInfo.IfIndex = tblSNMPAssetMac.IfIndex
                                                 WHERE     (COALESCE (tblAssets.Mac, '') <> '') AND (tblAssets.AssetID = @assetid) ORDER BY tblSNMPAssetMac.LastSeen DESC",
                true, DB.NewDBParameter("@assetid", assetID));
        }


        public static void SaveAssetMac(string mac, int assetID)
        {
            bool inuse = false;
            // The MAC is uppercased before the lookup and the insert. No format check is done
            // here.
            DataTable tbl = DB.ExecuteDataset("SELECT * FROM tblAssetMacAddress WHERE Mac LIKE @mac", DB.NewDBParameter("@mac", mac.ToUpper()));
            if (tbl.Rows.Count > 0)
            {
                // Only the first matching row is checked. The insert is skipped only when that row
                // already belongs to this asset.
                if ((int)tbl.Rows[0]["AssetID"] == assetID) //if this is the same as the clicked assetID we can just work with it
                {
                    inuse = true;
                }
            }

            if (!inuse)
            {
                DB.ExecuteNonQuery("INSERT tblAssetMacAddress (Mac, AssetID) VALUES (@p1, @p2)",
                        DB.NewDBParameter("@p1", mac.ToUpper()),
                        DB.NewDBParameter("@p2", assetID));
            }
        }

        public static void ValidateAssetMac(string mac, int assetID)
        {
            // Six hex pairs, each separator ":" or "-". Each separator is checked on its own, so
            // "00-1A:2B:3C:4D:5E" also passes. A bad format throws a plain Exception rather than
            // CustomException.
            if (!new Regex(@"^([0-9A-F]{2}[:-]){5}([0-9A-F]{2})$", RegexOptions.IgnoreCase).IsMatch(mac))
            {
                throw new Exception("Invalid MAC address");
            }
            bool inuse = false;

            // A MAC is in use if another asset has it as its AssetUnique, compared as given. It is
            // also in use if another asset has it as an extra MAC, compared uppercased.
            DataTable assets = DB.ExecuteDataset("SELECT * FROM tblAssets WHERE Assetunique=@p1 AND AssetID <> @p2",
                DB.NewDBParameter("@p1", mac),
                DB.NewDBParameter("@p2", assetID));
            DataTable macs = DB.ExecuteDataset("SELECT * FROM tblAssetMacAddress WHERE Mac LIKE @mac AND AssetID <> @AssetID",
                DB.NewDBParameter("@mac", mac.ToUpper()),
                DB.NewDBParameter("@AssetID", assetID));

            if (assets.Rows.Count > 0)
            {
                inuse = true;
            }

            if (macs.Rows.Count > 0)
            {
                inuse = true;
            }

            if (inuse)
            {
                throw new CustomException("This mac is already in use.");
            }
        }

        public static void UpdateAssetUnique(int assetID, string value, string type)
        {
            // Assumes the asset exists. With no row, Rows[0] throws.
            DataTable tbl = DB.ExecuteDataset("SELECT Domain, AssetName, Mac, Assettype, IPAddress, AssetUnique FROM tblAssets WHERE AssetID = @p1",
                DB.NewDBParameter("@p1", assetID));

            string uniquevalue = GetAssetUnique(type == "Assettype" ? int.Parse(value) : (int)tbl.Rows[0]["Assettype"],
                tbl.Rows[0]["Domain"].ToString(),
                tbl.Rows[0]["AssetName"].ToString(),
                type == "IPAddress" ? value : tbl.Rows[0]["IPAddress"].ToString(),
                type == "Mac" ? value : tbl.Rows[0]["Mac"].ToString());
            
            // If the asset ends up with no usable MAC or IP, GetAssetUnique returns a fresh GUID,
            // so the key always differs and is rewritten.
            if (uniquevalue != tbl.Rows[0]["AssetUnique"].ToString())
            {
                if (DB.ExecuteDataset("SELECT AssetID FROM tblAssets WHERE AssetID <> @p1 AND AssetUnique = @p2", DB.NewDBParameter("@p2", uniquevalue), DB.NewDBParameter("@p1", assetID)).Rows.Count > 0)
                {
                    throw new CustomException("Conflict with another asset detected.");
                }
                DB.ExecuteNonQuery("UPDATE tblAssets SET AssetUnique = @p1 WHERE AssetID = @p2",
                    DB.NewDBParameter("@p1", uniquevalue),
                    DB.NewDBParameter("@p2", assetID));
            }
        }

        public static string GetAssetUnique(int assettype, string domain, string assetname, string IPaddress, string MACaddress)
        {
            // A Windows asset's key is its domain and name, e.g. "CORP" and "PC01" give
            // "CORP\PC01\1". Its IP and MAC are ignored.
            if (assettype == (int)AssetType.Windows)
            {
                return domain + "\\" + assetname + "\\1";
            }
            if (assettype != (int)AssetType.Windows)
            {
                // For any other asset type, the MAC is used first. Failing that, the IP with a
                // "\1" suffix is used. When both are empty, a new random GUID is returned.
                if (MACaddress != "")
                {
                    return MACaddress;
                }
                if (IPaddress != "")
                {
                    return IPaddress + "\\1";
                }
            }
            return Guid.NewGuid().ToString();
        }
    }
}
