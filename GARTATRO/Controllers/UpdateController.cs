/*
 * Stamps the current database time into one column per UpdateItem passed, on the tsysUpdate row
 * where Config is 1.
 */
using System;
using GARTATRO.Enums;


namespace GARTATRO.Controllers
{
    public class UpdateController
    {
        /// <summary>
        /// Update update flags in the update table.
        /// </summary>
        public static void Update(params UpdateItem[] parameters)
        {
            string updateQuery = "";


            foreach (UpdateItem parameter in parameters)
            {
                // Commas go only between entries, so two items build "a = GETDATE() , b =
                // GETDATE() ".
                if (updateQuery != "") updateQuery += ", ";
                updateQuery += parameter.GetName() + " = GETDATE() ";
            }

            // When no items are passed, the string stays empty and no query runs.
            if (!String.IsNullOrEmpty(updateQuery)) DB.ExecuteNonQuery("UPDATE tsysUpdate SET " + updateQuery + " WHERE Config=1");
        }


    }
}
