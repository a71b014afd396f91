/*
 * Renders an HTML fragment that lists the relations of an asset and of the user tied to it. The
 * asset is picked by a "jobid" request value of the form digits_digits. Page_Load parses that
 * value and looks up the asset name and then the username. It sends each name through
 * GetRelationsForAsset and writes the result into a table cell.
 */
using System;
using System.Web;
using System.Collections.Generic;

using ResultControls;
using System.Text.RegularExpressions;

public partial class hoverasset : RalvorixPage
{
	public struct ConnectionData
	{
		public string Destination;
		public List<string> Via;
	}

	/// <summary>
	/// Sets up a UTF-8 HTML response with view state and event validation off, and does so before
	/// base initialisation runs.
	/// </summary>
	protected override void OnPreInit( EventArgs e )
	{
		ContentType = "text/html";
		ResponseEncoding = "utf-8";
		EnableViewState = false;
		EnableEventValidation = false;
		base.OnPreInit(e);
	}

	/// <summary>
	/// The source-side relations win. If any row has this name as its source, only those rows are
	/// returned and the destination side is never queried. Duplicate entries are dropped by
	/// comparing their formatted message text.
	/// </summary>
	public List<string> GetRelationsForAsset( string assetname )
	{
		List<string> relations = new List<string>();

		List<List<string>> RelAsTA = Query("select relationtype, destinationasset from relations where destinationasset <> '" +
								DatabaseUtilities.FormatForDatabase(assetname, true) + "' and sourceasset = '" + DatabaseUtilities.FormatForDatabase(assetname, true) + "'");
		if (RelAsTA.Count > 0)
		{
			for (int i = 0; i < RelAsTA.Count; ++i)
			{
				string relation = RelAsTA[i][0];
				ApplicationMessage msg = new CMDBMessageTable(RelAsTA[i][1], relation);
				if (!relations.Contains(msg.ToString()))
					relations.Add(msg.ToString());
			}
			return relations;
		}

		List<List<string>> RelAsDE = Query("select relationtype, sourceasset from relations where sourceasset <> '" +
								DatabaseUtilities.FormatForDatabase(assetname) + "' and destinationasset = '" + DatabaseUtilities.FormatForDatabase(assetname) + "'");
		if (RelAsDE.Count > 0)
		{
			for (int i = 0; i < RelAsDE.Count; ++i)
			{
				string relation = RelAsDE[i][0];
				// The reverse rows are renamed to read from this side, so "TrustedBy" becomes
				// "Trusts". The checks run in order, so a later match overwrites an earlier one.
				if (relation.Contains("TrustedBy"))
					relation = "Trusts";
				if (relation.Contains("Contains"))
					relation = "ContainedIn";
				if (relation.Contains("DependentOn"))
					relation = "Supports";

				ApplicationMessage msg = new CMDBMessageTable(RelAsDE[i][1], relation);
				if (!relations.Contains(msg.ToString()))
					relations.Add(msg.ToString());
			}
			return relations;
		}

		return relations; // nothing found
	}


	protected void Page_Load( object sender, EventArgs e )
	{
		string jobid = GetRequestString("jobid");
		// For example, "12_3" gives asid "12" and au "3".
		string pattern = @"^([0-9]+)_([0-9]+)$";

		// Both cells start blank so they still render if a lookup returns early or an exception is
		// swallowed.
		assetrelationsdiv.Cells[1].InnerHtml = "&nbsp;";
		userrelationsdiv.Cells[1].InnerHtml = "&nbsp;";

		try
		{
			if (Regex.IsMatch(jobid, pattern))
			{
				LetUserKnowItMightBeTooLate();

				Match match = Regex.Match(jobid, pattern);

				string asid = match.Groups[1].Value;
				string au = match.Groups[2].Value;

				List<List<string>> AssetID = Query("select assetname from tblassets where assetid = " + asid);
				if (AssetID.Count == 0)
					return;
				string assetname = AssetID[0][0];
				assetrelationsdiv.Cells[1].InnerHtml = BuildColumn(GetRelationsForAsset(assetname), "Related to this asset", au);

				List<List<string>> UserID = Query("select username from tblusers where assetid = " + asid);
				// The asset cell is already filled at this point, so a missing user leaves only
				// the user cell blank.
				if (UserID.Count == 0)
					return;
				string username = UserID[0][0];
				userrelationsdiv.Cells[1].InnerHtml = BuildColumn(GetRelationsForAsset(username), "Related to this user", au);
			}
		}
		catch (Exception)
		{
		}
	}
}
